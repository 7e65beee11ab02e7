/*
 * Carries out the insert, update, delete and select operations for fixed-asset records. Each
 * operation reads its input from a Hashtable, a '|'-separated string or a field object, and the
 * keys or values in that input choose the branch that runs. Each branch builds MySQL text, often
 * many statements joined by semicolons, and runs it through one shared DAL.DataTier instance whose
 * Err field is added to the message shown on failure. InsertData covers copying an asset,
 * reverting a history entry, creating an asset, saving its other details, bulk attribute changes,
 * splitting an asset into parts with rebuilt balances, and cloning one part. UpdateData covers
 * edits, work-in-progress updates, workflow status and code copying, and assigning a new asset
 * user can trigger SendAssetUserMailMail.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.Text;

namespace MySqlDb
{
    public class MstAssetDetails : FamsData
    {
        /// <summary>
        /// Single data-tier instance used by every method here. Each call passes out dtr.Err, so
        /// the field holds the error text of the most recent call, and that text is appended to the
        /// messages shown on failure.
        /// </summary>
        DAL.DataTier dtr = new DAL.DataTier();
        /// <summary>
        /// Branch tag that failure messages append after "UID", "U" or "D". Branches overwrite it
        /// as they start and nothing resets it, so a message reports the last tag set on this
        /// instance, which may come from an earlier call.
        /// </summary>
        string uni = "";
        /// <summary>
        /// The Hashtable picks the branch. Type "Duplicate" and "DeleteAssetHistory" are tested
        /// first, then the keys AssetDetails, OtherDetails and Modify, with the typed Modify case
        /// before the plain one. The Split and SplitAsset tests that follow are separate ifs, so
        /// they run after whichever branch matched. The result is a row count, a new detail id, or
        /// -98/-99 when a check stops the insert.
        /// </summary>
        public override int InsertData(Object o)
        {
            string sql = "";

            int isdone = 0;

            // The Duplicate branch writes OriginalCode and PurchaseDate back into this
            // caller-owned table, and those stored values are then read from it when the code
            // generator is called.
            Hashtable ht = (Hashtable)o;

            if (Conversion.C.Str(ht["Type"]) == "Duplicate")
            {
                // Outside licensed or debug mode, only the current count of detail rows in the
                // company is checked. 25 existing rows pass, and every requested copy then goes
                // through. 26 or more return -98 before anything is copied.
                if (!AppManager.IsLicensed && !AppManager.DebugMode)
                {
                    string chksql = "select count(*) from tbl_assetdetails where company_fid=" + Users.CompanyId;
                    int totassets = Conversion.C.Int(dtr.GetExecuteScalar(chksql, out dtr.Err));
                    if (totassets > 25)
                    {
                        DisplayMessage.ShowMessage(2, "Evaluation copy does not permit adding more than 25 assets." ,dtr.Err);
                        return -98;
                    }
                }

                // The source detail row is read first. An id with no row returns 0 straight away,
                // with no message. The row's code, and its purchase date as dd-MM-yyyy (empty when
                // missing), are stored in the Hashtable for the generator.
                int Id = Conversion.C.Int(ht["ID"]);
                DataTable dt = dtr.ExecuteDataTable("select * from tbl_assetdetails where assetdetail_pid=" + Id,out dtr.Err);
                if (dt.Rows.Count <= 0)
                    return 0;

                DataRow dr = dt.Rows[0];
                ht["OriginalCode"] = Conversion.C.Str(dr["assetcode"]);
                ht["PurchaseDate"] = Conversion.C.IsEmpty(dr["purchasedate"]) ? "" : Conversion.C.Date(dr["purchasedate"]).ToString("dd-MM-yyyy");

                sql = "";

                // scodes becomes each copy's assetcode and assetcodes its assetcodenodate. A
                // Copies value of 0 gives empty arrays, so no statements are built.
                int copies = Conversion.C.Int(ht["Copies"]);
                string[] scodes = new string[copies];
                string[] assetcodes = new string[copies];
                // With AutoCode off and CodeType not "O", both arrays hold the typed code. When
                // several copies are made the code is numbered: "PUMP" with 3 copies gives "PUMP
                // 1", "PUMP 2" and "PUMP 3", while a single copy keeps "PUMP" unchanged.
                if (Users.AutoCode == false && Conversion.C.Str(ht["CodeType"]) != "O")
                {
                    if (copies == 1)
                    {
                        scodes[0] = assetcodes[0] = Conversion.C.Str(ht["AssetCode"]);
                    }
                    else
                    {
                        for (int ctr = 0; ctr < copies; ctr++)
                        {
                            scodes[ctr] = assetcodes[ctr] = Conversion.C.Str(ht["AssetCode"]) + " " + (ctr + 1);
                        }
                    }
                }
                else
                {
                    // Otherwise AssetCodeGen fills both arrays from the source id, the code type,
                    // the original code and the purchase date, returning the no-date codes through
                    // its out parameter.
                    scodes = AssetCodeGen.GetAssetCode(Id.ToString(), Conversion.C.Str(ht["CodeType"]), Conversion.C.Str(ht["OriginalCode"]), Conversion.C.Str(ht["PurchaseDate"]), copies, out assetcodes);
                }
                // Each pass adds one full copy to a single SQL text that one UpdateDB call runs
                // below. Every copy is built from the source id, so the copies are independent of
                // each other.
                for (int ctr = 0; ctr < copies; ctr++)
                {
                    bool copyimages = Conversion.C.Bool(ht["CopyImages"]);
                    // The new header copies the source header's masters and description. Its id is
                    // kept in @AssetID because the detail insert that follows needs it as
                    // asset_fid.
                    sql = sql + "insert into tbl_assets(block_fid, assetcategory_fid, location_fid, costcenter_fid, custodian_fid, department_fid, assetdescription, company_fid, newasset) \r\n                            select  block_fid, assetcategory_fid, location_fid, costcenter_fid, custodian_fid, department_fid, assetdescription, tbl_assets.company_fid, tbl_assets.newasset from tbl_assets join tbl_assetdetails on asset_pid=asset_fid where assetdetail_pid=" + Id + ";";
                    sql += " set @AssetID=last_insert_id();";
                    // The detail row copies every column of the source except the two codes, which
                    // come from the arrays. Its new id is saved in @AssetDtlID right away, because
                    // the later child inserts move last_insert_id() on.
                    sql = sql + "insert into tbl_assetdetails(asset_fid, assettype_fid, inwardtype_fid, ownershiptype_fid, assetcode, assetcodenodate, barcode, assetdetaildescription, assetremarks, estimatedlifeexpirydate, estimatedlifeinyears, purchasedate, cenvat, forexloss, quantity, measurementunit_fid, manufacturer_fid, serialno, modelno, chassisno, docno, docdate, warrantyupto, assetuser_fid, color, shape, size, madeof, warrantytype, brandname, company_fid , NewAsset, acbrief, assetcode1, subcategory_fid, useparentdate, leasedate, parentid, quantitywisedepr, manufacturingdate, overrideleasemethod, assetgroup_fid, wfstatus_fid, CalculateDeprOnExpiry, assetvendor_fid)\r\n                            select @AssetID, assettype_fid, inwardtype_fid, ownershiptype_fid, '" + SqlText(scodes[ctr]) + "', '" + SqlText(assetcodes[ctr]) + "', barcode, assetdetaildescription, assetremarks, estimatedlifeexpirydate, estimatedlifeinyears, purchasedate, cenvat, forexloss, quantity, measurementunit_fid, manufacturer_fid, serialno, modelno, chassisno, docno, docdate, warrantyupto, assetuser_fid, color, shape, size, madeof, warrantytype, brandname, company_fid , NewAsset, acbrief, assetcode1, subcategory_fid, useparentdate, leasedate, parentid, quantitywisedepr, manufacturingdate, overrideleasemethod, assetgroup_fid, wfstatus_fid, CalculateDeprOnExpiry, assetvendor_fid from tbl_assetdetails where assetdetail_pid=" + Id + ";";
                    sql += " set @AssetDtlID=last_insert_id();";
                    
                        // Image rows of the source that belong to the current company are
                        // re-pointed to the new detail.
                        sql = sql + " insert into tbl_assetimage(assetdetail_fid,image1,image2,image3,image4,image5,company_fid)\r\n                            select @AssetDtlID,image1,image2,image3,image4,image5,company_fid from tbl_assetimage where assetdetail_fid=" + Id + " and company_fid=" + Users.CompanyId + ";";
                   
                    // Cost, depreciation rate and cost breakup rows are copied for every book and
                    // period of the source, unchanged in value, under @AssetDtlID.
                    sql = sql + "insert into tbl_Assetcost(assetdetail_fid, book_fid, cost, accdep, usedate, company_fid, residualvalue, isnotprorata, residualtype)\r\n                            select  @AssetDtlID, book_fid, cost, accdep, usedate, company_fid, residualvalue, isnotprorata, residualtype from tbl_assetcost where assetdetail_fid=" + Id + ";";
                    sql = sql + "insert into tbl_assetrates(assetdetail_fid, period_fid, book_fid, defaultdeprate, depmethod_fid, deprate, defaultshift, shiftapplicable, doubleshiftdeprate, tripleshiftdeprate, defaultwriteoff, writeoffbelowlimit, writeoffwdvpercent, writeoffwdvpercentForSLMOnly, addldeprate, company_fid, firstrecord, default180, days180, lessthan180rate)\r\n                            select @AssetDtlID, period_fid, book_fid, defaultdeprate, depmethod_fid, deprate, defaultshift, shiftapplicable, doubleshiftdeprate, tripleshiftdeprate, defaultwriteoff, writeoffbelowlimit, writeoffwdvpercent, writeoffwdvpercentForSLMOnly, addldeprate, company_fid, firstrecord, default180, days180, lessthan180rate from tbl_assetrates where assetdetail_fid=" + Id + ";";
                    sql = sql + "insert into tbl_assetcostbreakup(assetdetail_fid, details, amount, company_fid, isWip)\r\n                            select  @AssetDtlID, details, amount, company_fid, isWip from tbl_assetcostbreakup where assetdetail_fid=" + Id + ";";
                    // Vouchers, attachments and user-defined field values are copied only when the
                    // matching CopyVoucher, CopyAttachments or CopyUDF flag in the Hashtable is
                    // true.
                    if (Conversion.C.Bool(ht["CopyVoucher"]))
                    {
                        sql = sql + " insert into tbl_assetvouchers(voucherdate, PONo, PODate, vouchervendor_fid, voucherbillno, voucherbilldate, voucheramount, voucherparticulars, voucherremarks, assetdetail_fid, company_fid, cin, voucherno)\r\n                                select  voucherdate, PONo, PODate, vouchervendor_fid, voucherbillno, voucherbilldate, voucheramount, voucherparticulars, voucherremarks, @AssetDtlID, company_fid, cin, voucherno from tbl_assetvouchers  where assetdetail_fid=" + Id + ";";
                    }
                    if (Conversion.C.Bool(ht["CopyAttachments"]))
                    {
                        // Each new attachment row keeps the source attachment_pid in oldid. The
                        // store insert joins the new rows' oldid to the old store rows, so each
                        // stored document is copied to the attachment created from its source.
                        sql = sql + " insert into tbl_assetattachments(attachmentdescription, isemebededinDB, assetdetail_fid, attachmentname, company_fid,oldid)\r\n                                select attachmentdescription, isemebededinDB, @AssetDtlID, attachmentname, company_fid,attachment_pid from tbl_assetattachments  where assetdetail_fid=" + Id + ";";
                        sql += "set @attachment_pid=last_insert_id();";
                        sql = sql + "insert into tbl_attachmentstore(documentname, attachmentfilepath, attachmentstored, attachment_fid, company_fid)\r\n                                select documentname, attachmentfilepath, attachmentstored, newatt.attachment_pid, newatt.company_fid from tbl_assetattachments as newatt join tbl_attachmentstore on tbl_attachmentstore.attachment_fid=newatt.oldid where newatt.assetdetail_fid=@AssetDtlID;";
                    }
                    if (Conversion.C.Bool(ht["CopyUDF"]))
                    {
                        sql = sql + " insert into tbl_udfdetails(udf_fid,assetdetail_fid , udfdata)\r\n                                select  udf_fid, @AssetDtlID, udfdata from tbl_udfdetails  where assetdetail_fid=" + Id + ";";
                    }
                }
                // All copies run in one call, so success or failure is judged from the single
                // count UpdateDB returns for the whole text.
                isdone = dtr.UpdateDB(sql, out dtr.Err);

                if (isdone > 0)
                {
                    DisplayMessage.ShowMessage(1, "Assets Copied Succesfully." ,dtr.Err);
                }
                else
                {
                    DisplayMessage.ShowMessage(0, "There was an error while processing the request." , "M" + Users.GPName + "UID" + uni + dtr.Err);
                }

                return isdone;
            }
            else if (Conversion.C.Str(ht["Type"]) == "DeleteAssetHistory")
            {
                // Writes the caller's block, category, location, cost centre, custodian,
                // department and user ids onto the asset header and detail. The trailing
                // company_fid self-assignment leaves that column unchanged.
                sql = "update  tbl_assets join tbl_assetdetails on asset_pid=asset_fid set block_fid='" + Conversion.C.Int(ht["Block_Fid"]) + "',assetcategory_fid='" + Conversion.C.Int(ht["AssetCategory_Fid"]) + "',location_fid='" + Conversion.C.Int(ht["Location_Fid"]) + "', costcenter_fid='" + Conversion.C.Int(ht["CostCenter_Fid"]) + "',custodian_fid='" + Conversion.C.Int(ht["Custodian_Fid"]) + "',department_fid='" + Conversion.C.Int(ht["Department_Fid"]) + "',assetuser_fid='" + Conversion.C.Int(ht["AssetUser_Fid"]) + "', tbl_assets.company_fid=tbl_assets.company_fid where assetdetail_pid='" + Conversion.C.Int(ht["assetdetail_pid"]) + "';";
                isdone = dtr.UpdateDB(sql, out dtr.Err);

                // The history entry is deleted only when the update touched a row. Otherwise
                // control falls through to the shared error message at the end of the method,
                // which returns 0.
                if (isdone > 0)
                {
                    // The delete is limited to the current company, and its count, not the
                    // update's count, is returned.
                    sql = "Delete from tbl_assethistory where assethistory_pid=" + Conversion.C.Int(ht["AssetHistoryPID"]) + " and company_fid=" + Conversion.C.Int(Users.CompanyId);
                    int isdone1 = dtr.UpdateDB(sql, out dtr.Err);

                    if (isdone1 > 0)
                    {
                        DisplayMessage.ShowMessage(1, "Assets History Delete Succesfully." ,dtr.Err);
                    }
                    else
                    {
                        DisplayMessage.ShowMessage(0, "There was an error while processing the request." , "M" + Users.GPName + "UID" + uni + dtr.Err);
                    }
                    return isdone1;
                }
            }

            else if (ht.ContainsKey("AssetDetails"))
            {
                // Same evaluation limit as the copy branch: 26 or more existing details in the
                // company stop creation with -98.
                if (!AppManager.IsLicensed && !AppManager.DebugMode)
                {
                    string chksql = "select count(*) from tbl_assetdetails where company_fid=" + Users.CompanyId;
                    int totassets = Conversion.C.Int(dtr.GetExecuteScalar(chksql, out dtr.Err));
                    if (totassets > 25)
                    {
                        DisplayMessage.ShowMessage(2, "Evaluation copy does not permit adding more than 25 assets." ,dtr.Err);
                        return -98;
                    }
                }
                FieldNames.AssetDetails assetdetails = (FieldNames.AssetDetails)ht["AssetDetails"];
                // The purchase date is always converted with DAL.DataTier.yymmdd and quoted.
                // Expiry and lease dates become the SQL word null when empty or null, and a quoted
                // converted value otherwise.
                string purdate = "'" + DAL.DataTier.yymmdd(assetdetails.PurchaseDate) + "'";
                string exprydate = "";
                string leasedate = "";
                if (assetdetails.EstimatedLifeExpiryDate == "" || assetdetails.EstimatedLifeExpiryDate == null)
                {
                    exprydate = "null";
                }
                else
                {
                    exprydate = "'" + DAL.DataTier.yymmdd(assetdetails.EstimatedLifeExpiryDate) + "'";
                }
                if (assetdetails.LeaseDate == "" || assetdetails.LeaseDate == null)
                {
                    leasedate = "null";
                }
                else
                {
                    leasedate = "'" + DAL.DataTier.yymmdd(assetdetails.LeaseDate) + "'";
                }
                // uni marks the stage reached, so a failure message says whether the code check or
                // the insert batch was running.
                uni = "0621";
                // A code already used by any detail of the company stops creation with -99.
                // SqlText escapes the code before it is placed inside the quoted literal.
                string chk = "select assetcode from tbl_assetdetails where assetcode = '" + SqlText(assetdetails.AssetCode) + "' and company_fid=" + Users.CompanyId;

                if (dtr.checkloginexist(chk, out dtr.Err))
                {
                    DisplayMessage.ShowMessage(2, "Asset with same code  already exists." ,dtr.Err);
                    return -99;
                }
                uni = "0622";
                // The header insert comes first so that last_insert_id() in the detail insert
                // refers to it. The lock and set statements between them do not change
                // last_insert_id().
                sql = "insert into tbl_assets(block_fid,assetcategory_fid,location_fid,costcenter_fid,custodian_fid,department_fid,company_fid) values ('" + assetdetails.Block_Fid + "'," + assetdetails.AssetCategory_Fid + "," + assetdetails.Location_Fid + "," + assetdetails.CostCenter_Fid + ",'" + assetdetails.Custodian_Fid + "','" + assetdetails.Department_Fid + "','" + Users.CompanyId + "')";
                sql = sql + ";lock table tbl_Assetdetails write,tbl_assetdetailstemp write";
                // The new detail id is one above the highest id in tbl_assetdetails and
                // tbl_assetdetailstemp together, so it is free in whichever table TableName names.
                // Maxima of 120 and 131 give 132, and two empty tables give ifnull(null,0)+1 = 1.
                // The write locks stop another session from reading the same maximum before this
                // insert is written.
                sql = sql + ";set @maxid=ifnull((select max(assetdetail_pid) from (select max(assetdetail_pid) as assetdetail_pid from tbl_assetdetails union select max(assetdetail_pid) as assetdetail_pid from tbl_assetdetailstemp) as tbl),0)+1";
                // The detail gets @maxid as its key and the header id as asset_fid. Free text goes
                // through SqlText, and the remaining values are placed as their text form, some
                // quoted and some bare.
                sql = sql + ";insert into " + Conversion.C.Str(ht["TableName"]) + "(assetdetail_pid,asset_fid,assettype_fid,inwardtype_fid,ownershiptype_fid,assetcode,AssetCodeNoDate,assetcode1,barcode,assetdetaildescription,assetremarks,estimatedlifeexpirydate,estimatedlifeinyears,purchasedate,cenvat,forexloss,quantity,assetuser_fid,measurementunit_fid,NewAsset,company_fid,acbrief,subcategory_fid,parentid,quantitywisedepr,leasedate,useparentdate,overrideleasemethod,assetgroup_fid,CalculateDeprOnExpiry)  values (@maxid,last_insert_id(),'" + assetdetails.AssetType_Fid + "','" + assetdetails.InwardType_Fid + "','" + assetdetails.OwnershipType_Fid + "','" + SqlText(assetdetails.AssetCode) + "','" + SqlText(assetdetails.AssetCodeNoDate) + "','" + SqlText(assetdetails.AssetCode1) + "','" + SqlText(assetdetails.Barcode) + "','" + SqlText(assetdetails.AssetDescription) + "','" + SqlText(assetdetails.AssetRemarks) + "'," + exprydate + ",'" + assetdetails.EstimatedLifeInYears + "'," + purdate + ",'" + assetdetails.CenVat + "','" + assetdetails.ForexLoss + "','" + assetdetails.Qunatity + "','" + assetdetails.AssetUser_Fid + "','" + assetdetails.MeasurementUnit_Fid + "','" + assetdetails.NewAsset + "'," + Users.CompanyId + ", '" + SqlText(assetdetails.AcBrief) + "'," + assetdetails.SubCategory_fid + "," + assetdetails.ParentId + "," + assetdetails.QuantitywiseDepr + "," + leasedate + "," + assetdetails.UseParentDate + "," + assetdetails.LeaseOverride + "," + assetdetails.AssetGroup_Fid + "," + assetdetails.CalculateDeprOnExpiry + ")";
                sql = sql + ";unlock tables ";

                // With workflow enabled, a SUBMIT workflow entry is added for @maxid and linked to
                // that id's row in tbl_assetdetailstemp.
                if (Users.EnableWorkFlow)
                {
                    sql += ";" + WfSql("SUBMIT", "@maxid");
                }

                // The final select returns @maxid, so isdone is the new detail id rather than a
                // row count. This id, not a count, is what the shared message and the return value
                // see.
                sql += ";select @maxid ";
                isdone = Conversion.C.Int(dtr.GetExecuteScalar(sql, out dtr.Err));
                // The asset user is mailed only when the insert produced an id and a user is
                // assigned.
                if (isdone > 0 && assetdetails.AssetUser_Fid > 0)
                {
                    SendAssetUserMailMail(isdone, assetdetails.AssetUser_Fid);
                }
            }

            else if (ht.ContainsKey("OtherDetails"))
            {
                // Only an empty string turns the document, warranty and manufacturing dates into
                // null. Any other value is converted with DAL.DataTier.yymmdd and quoted.
                FieldNames.AssetDetails othersdetails = (FieldNames.AssetDetails)ht["OtherDetails"];
                string dtdoc = "";
                string wardate = "";
                if (othersdetails.DocDate == "")
                {
                    dtdoc = "null";
                }
                else
                {
                    dtdoc = "'" + DAL.DataTier.yymmdd(othersdetails.DocDate) + "'";
                }


                if (othersdetails.WarrantyUpto == "")
                {
                    wardate = "null";
                }
                else
                {
                    wardate = "'" + DAL.DataTier.yymmdd(othersdetails.WarrantyUpto) + "'";
                }
                string ManufacturingDate = "";
                if (othersdetails.ManufacturingDate == "")
                {
                    ManufacturingDate = "null";
                }
                else
                {
                    ManufacturingDate = "'" + DAL.DataTier.yymmdd(othersdetails.ManufacturingDate) + "'";
                }

                uni = "0623";

                // Updates vendor, manufacturer, serial and model numbers, document, warranty and
                // physical description fields of one detail in the table named by TableName. The
                // row is matched by AssetDetial_Pid, and company_fid is rewritten with the current
                // company.
                sql = "update " + Conversion.C.Str(ht["TableName"]) + " set assetvendor_fid='" + othersdetails.AssetVendor_Fid +
                    "',manufacturer_fid='" + othersdetails.Manufacturer_Fid + "',manufacturingdate =" + ManufacturingDate + ",serialno='" + SqlText(othersdetails.SerialNo) + "',modelno='" + SqlText(othersdetails.ModelNo) +
                    "',chassisno='" + SqlText(othersdetails.ChassisNo) + "',docno='" + SqlText(othersdetails.DocNo) + "',docdate=" + dtdoc + ",warrantyupto=" + wardate +
                    ",color='" + SqlText(othersdetails.Color) + "',shape='" + SqlText(othersdetails.Shape) + "',size='" + SqlText(othersdetails.Size) + "',madeof='" + SqlText(othersdetails.MadeOf) + "',warrantytype='" + SqlText(othersdetails.WarrantyType) + "',brandname='" + SqlText(othersdetails.BrandName) + "',company_fid='" + Users.CompanyId + "' where assetdetail_pid='" + othersdetails.AssetDetial_Pid + "'";
                // A detail whose workflow status is REJECT is submitted again. The WfSql
                // statements are added to the same batch, giving a new SUBMIT entry for the same
                // id.
                if (Conversion.C.Str(ht["WfStatus"]).ToUpper() == "REJECT")
                {
                    sql = sql + ";" + WfSql("SUBMIT", othersdetails.AssetDetial_Pid.ToString());
                }
                isdone = dtr.UpdateDB(sql, out dtr.Err);
            }
            else if (ht.ContainsKey("Modify") && ht["Fields"] is FieldNames.AssetDetails)
            {
                // Component attribute change (CompChangeMstr): per asset a history row of type 'C' with the old and new
                // type, inward type, ownership, sub-category and user, then the new values ("0" or 0: no change).
                FieldNames.AssetDetails f = (FieldNames.AssetDetails)ht["Fields"];
                // vals is the same conditional list the update below uses, so the history's new
                // columns equal what the update writes. @t, @i and @o are compared as text with
                // '0', while @s and @u are compared as numbers with 0.
                string vals = "if(@t='0',assettype_fid,@t),if(@i='0',inwardtype_fid,@i),if(@o='0',ownershiptype_fid,@o),if(@s=0,subcategory_fid,@s),if(@u=0,assetuser_fid,@u)";
                // Each comma-separated id gets its own pair of parameterised statements. An id
                // with no detail row inserts no history, so its update is skipped. isdone sums the
                // updated rows, and the branch returns without a message.
                foreach (string cid in Conversion.C.Str(ht["CompIds"]).Split(','))
                {
                    // args alternates parameter names and values. One array serves both
                    // statements, and Cdate is converted with DAL.DataTier.yymmdd on every pass.
                    object[] args = { "@d", DAL.DataTier.yymmdd(Conversion.C.Str(ht["Cdate"])), "@t", f.AssetType_Fid, "@i", f.InwardType_Fid, "@o", f.OwnershipType_Fid, "@s", f.SubCategory_fid, "@u", f.AssetUser_Fid, "@id", Conversion.C.Int(cid) };
                    if (dtr.ParamaterizedUpdateDB("insert into tbl_assethistory(type,type_id,changedate,company_fid,oldassettype_fid,oldinwardtype_fid,oldownershiptype_fid,oldsubcategory_fid,oldassetuser_fid,newassettype_fid,newinwardtype_fid,newownershiptype_fid,newsubcategory_fid,newassetuser_fid) select 'C',assetdetail_pid,@d,company_fid,assettype_fid,inwardtype_fid,ownershiptype_fid,subcategory_fid,assetuser_fid," + vals + " from tbl_assetdetails where assetdetail_pid=@id", out dtr.Err, args) > 0)
                        isdone += dtr.ParamaterizedUpdateDB("update tbl_assetdetails set assettype_fid=if(@t='0',assettype_fid,@t),inwardtype_fid=if(@i='0',inwardtype_fid,@i),ownershiptype_fid=if(@o='0',ownershiptype_fid,@o),subcategory_fid=if(@s=0,subcategory_fid,@s),assetuser_fid=if(@u=0,assetuser_fid,@u) where assetdetail_pid=@id", out dtr.Err, args);
                }
                return isdone;
            }
            else if (ht.ContainsKey("Modify"))
            {
                // Bulk move between masters. For each positive id, a type 'C' history row and an
                // update of the header are added to one batch. Non-numeric or zero ids are skipped
                // by the positive test.
                string[] Ids = Conversion.C.Str(ht["CompIds"]).Split(',');
                FieldNames.Assets ast = (FieldNames.Assets)ht["Fields"];
                string tempChangedate = DAL.DataTier.yymmdd(Conversion.C.Str(ht["Cdate"]));


                for (int ctr = 0; ctr < Ids.Length; ctr++)
                {
                    if (Conversion.C.Int(Ids[ctr]) > 0)
                    {
                        string str = "";
                        // For the history row, a master left at 0 becomes a subquery returning the
                        // current value, so its old and new columns match. A chosen id is written
                        // as a number. The user comes from the Hashtable's AssetUser_Fid rather
                        // than from ast.
                        string obt = ast.Block_Fid != 0 ? ast.Block_Fid.ToString() : "select block_fid from tbl_Assets join tbl_assetdetails on asset_pid=asset_fid where assetdetail_pid=" + Ids[ctr];
                        string oac = ast.AssetCategory_Fid != 0 ? ast.AssetCategory_Fid.ToString() : "select AssetCategory_Fid from tbl_Assets join tbl_assetdetails on asset_pid=asset_fid where assetdetail_pid=" + Ids[ctr];
                        string ol = ast.Location_Fid != 0 ? ast.Location_Fid.ToString() : "select Location_Fid from tbl_Assets join tbl_assetdetails on asset_pid=asset_fid where assetdetail_pid=" + Ids[ctr];
                        string occ = ast.CostCenter_Fid != 0 ? ast.CostCenter_Fid.ToString() : "select CostCenter_Fid from tbl_Assets join tbl_assetdetails on asset_pid=asset_fid where assetdetail_pid=" + Ids[ctr];
                        string ocs = ast.Custodian_Fid != 0 ? ast.Custodian_Fid.ToString() : "select Custodian_Fid from tbl_Assets join tbl_assetdetails on asset_pid=asset_fid where assetdetail_pid=" + Ids[ctr];
                        string od = ast.Department_Fid != 0 ? ast.Department_Fid.ToString() : "select Department_Fid from tbl_Assets join tbl_assetdetails on asset_pid=asset_fid where assetdetail_pid=" + Ids[ctr];
                        string ou = Conversion.C.Int(ht["AssetUser_Fid"]) != 0 ? Conversion.C.Int(ht["AssetUser_Fid"]).ToString() : "select AssetUser_Fid from tbl_assetdetails where assetdetail_pid=" + Ids[ctr];

                        // str collects a comma-terminated assignment for each master given a
                        // positive id. The update below ends the list with the no-op company_fid
                        // assignment, so the statement stays valid even when str is empty.
                        if (ast.Block_Fid > 0)
                        {
                            str = str + " block_fid='" + ast.Block_Fid + "',";
                        }
                        if (ast.AssetCategory_Fid > 0)
                        {
                            str = str + " assetcategory_fid='" + ast.AssetCategory_Fid + "',";
                        }
                        if (ast.Location_Fid > 0)
                        {
                            str = str + "location_fid='" + ast.Location_Fid + "',";
                        }
                        if (ast.CostCenter_Fid > 0)
                        {
                            str = str + " costcenter_fid='" + ast.CostCenter_Fid + "',";
                        }
                        if (ast.Custodian_Fid > 0)
                        {
                            str = str + "custodian_fid='" + ast.Custodian_Fid + "',";
                        }
                        if (ast.Department_Fid > 0)
                        {
                            str = str + "department_fid='" + ast.Department_Fid + "',";
                        }
                        if (Conversion.C.Int(ht["AssetUser_Fid"]) > 0)
                        {
                            str = str + " AssetUser_Fid='" + Conversion.C.Int(ht["AssetUser_Fid"]) + "',";
                        }

                        // The old values are read by subqueries when the batch runs. The history
                        // insert comes before the update for the same id, so it records the values
                        // before the change. Challan, transport and remarks are escaped text.
                        sql = sql + "insert into tbl_assethistory(type, type_id,challanno,transport,remarks,oldblock_fid,oldassetcategory_fid, oldlocation_fid, oldcostcenter_fid, oldcustodian_fid, olddepartment_fid,oldAssetUser_Fid,  newblock_fid,newassetcategory_fid,newlocation_fid, newcostcenter_fid, newcustodian_fid, newdepartment_fid,newAssetUser_Fid, company_fid, changedate) ( select 'C','" + Ids[ctr] + "','" + SqlText(Conversion.C.Str(ht["Challan"])) + "','" + SqlText(Conversion.C.Str(ht["Transport"])) + "','" + SqlText(Conversion.C.Str(ht["Remarks"])) + "',(select block_fid from tbl_Assets join tbl_assetdetails on asset_pid=asset_fid where assetdetail_pid=" + Ids[ctr] + ") as oldblock_fid,(select assetcategory_fid from tbl_Assets join tbl_assetdetails on asset_pid=asset_fid where assetdetail_pid=" + Ids[ctr] + ") as oldassetcategory_fid,(select location_fid from tbl_Assets join tbl_assetdetails on asset_pid=asset_fid where assetdetail_pid=" + Ids[ctr] + ") as oldlocation_fid,(select costcenter_fid from tbl_Assets join tbl_assetdetails on asset_pid=asset_fid where assetdetail_pid=" + Ids[ctr] + ") as oldcostcenter_fid,(select custodian_fid from tbl_Assets join tbl_assetdetails on asset_pid=asset_fid where assetdetail_pid=" + Ids[ctr] + ") as oldcustodian_fid,(select department_fid from tbl_Assets join tbl_assetdetails on asset_pid=asset_fid where assetdetail_pid=" + Ids[ctr] + ") as olddepartment_fid,(select AssetUser_Fid from tbl_assetdetails where assetdetail_pid=" + Ids[ctr] + ") as oldAssetUser_Fid,(" + obt + ") as newblock_fid,(" + oac + ") as newassetcategory_fid,(" + ol + ") as newlocation_fid,(" + occ + ") as newcostcenter_fid,(" + ocs + ") as newcustodian_fid,(" + od + ") as newdepartment_fid,(" + ou + ") as newAssetUser_Fid," + Users.CompanyId + ",'" + tempChangedate + "');";
                        sql = sql + "update  tbl_assets join tbl_assetdetails on asset_pid=asset_fid set  " + str + " tbl_assets.company_fid=tbl_assets.company_fid where assetdetail_pid='" + Ids[ctr] + "';";
                    }
                }
                // The current users are read before the batch runs, so the mail loop compares
                // against the users from before the change. Leading and trailing commas are
                // trimmed from the id list for the in clause.
                string str5 = "select assetdetail_pid,assetuser_fid from tbl_assetdetails where assetdetail_pid in(" + Conversion.C.Str(ht["CompIds"]).Trim(",".ToCharArray()) + ") and company_fid=" + Users.CompanyId;
                DataTable dt = dtr.ExecuteDataTable(str5, out dtr.Err);
                // The trailing semicolon is removed before running. With no positive ids, sql
                // stays empty, nothing runs and isdone stays 0, which leads to the error message.
                if (sql.Length > 2)
                {
                    sql = sql.Substring(0, sql.Length - 1);
                    isdone = dtr.UpdateDB(sql,out dtr.Err);
                }
                // A user is mailed for each id whose earlier user differs from a non-zero
                // AssetUser_Fid. An id missing from the earlier read counts as having user 0, so
                // it is mailed as well.
                if (isdone > 0 && dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < Ids.Length; i++)
                    {
                        int olduser = 0;
                        DataRow[] drs = dt.Select("assetdetail_pid=" + Conversion.C.Int(Ids[i]));
                        if (drs.Length > 0)
                        {
                            olduser = Conversion.C.Int(drs[0]["assetuser_fid"]);
                        }
                        if (Conversion.C.Int(ht["AssetUser_Fid"]) != 0 && Conversion.C.Int(ht["AssetUser_Fid"]) != olduser)
                        {
                            SendAssetUserMailMail(Conversion.C.Int(Ids[i]), Conversion.C.Int(ht["AssetUser_Fid"]));
                        }
                    }
                }
            }

            // Split replaces detail assetDtlId with the details whose ids are in aid. ratio,
            // accdep and aid are indexed from 0 to count-1, and sid is the split record. The
            // rebuild below joins tbl_assetdetails on the aid ids, so those detail rows must
            // already exist.
            if (ht.ContainsKey("Split"))
            {
                uni = "0624+";
                double[] ratio = (double[])ht["ratio"];
                double[] cost = (double[])ht["cost"];
                double[] accdep = (double[])ht["accdep"];
                string[] aid = (string[])ht["aid"];
                string sid = Conversion.C.Str(ht["sid"]);
                int count = Conversion.C.Int(ht["count"]);
                bool[] isparent = (bool[])ht["isparent"];
                string[] assetDetail = (string[])ht["assetDetail"];

                sql = "";
                string sqldump = "";
                // sqllast starts as "0," and collects each part id with a comma. Parts 101 and 102
                // of original 55 give "0,101,102,55" for the view refill below.
                string sqllast = "0,";
                string assetDtlId = ht["assetDtlId"].ToString();
                // sqldump is a text copy of the original asset as statements built by CreateSql,
                // stored on the split record before the rows are deleted. The header goes first so
                // the detail's last_insert_id() refers to it, and "%%%" follows the detail part.
                sqldump += CreateSql("tbl_assets", assetDtlId, "asset_pid");
                sqldump = sqldump + CreateSql("tbl_assetdetails", assetDtlId, "assetdetail_pid") + "%%%";
                // Image and attachment entries come back from CreateSql as update statements
                // rather than inserts. The other tables contribute one insert per row they hold
                // for the original.
                sqldump += CreateSql("tbl_assetimage", assetDtlId, "assetdetail_fid");
                sqldump += CreateSql("tbl_assetAttachment", assetDtlId, "assetdetail_fid");
                sqldump += CreateSql("tbl_assetcost", assetDtlId, "assetdetail_fid");
                sqldump += CreateSql("tbl_assetrates", assetDtlId, "assetdetail_fid");
                sqldump += CreateSql("tbl_assetdetailbalances", assetDtlId, "assetdetail_fid");
                sqldump += CreateSql("tbl_assetwriteoffdetails", assetDtlId, "assetdetail_fid");
                sqldump += CreateSql("tbl_assetsaledetails", assetDtlId, "assetdetail_fid");
                sqldump += CreateSql("tbl_assetdiscarddetails", assetDtlId, "assetdetail_fid");
                sqldump += CreateSql("tbl_assetamcdetails", assetDtlId, "assetdetail_fid");
                sqldump += CreateSql("tbl_assethistory", assetDtlId, "type_id");
                sqldump += CreateSql("tbl_assetinsurancedetails", assetDtlId, "assetdetail_fid");
                sqldump += CreateSql("tbl_assetmarketvaluationdetails", assetDtlId, "assetdetail_fid");
                sqldump += CreateSql("tbl_assetverificationdetail", assetDtlId, "assetdetail_fid");
                sqldump += CreateSql("tbl_assetvouchers", assetDtlId, "assetdetail_fid");
                sqldump += CreateSql("tbl_udfdetails", assetDtlId, "assetdetail_fid");
                sqldump += CreateSql("tbl_assetcostbreakup", assetDtlId, "assetdetail_fid");
                sqldump += CreateSql("tbl_assetimpairmentdetails", assetDtlId, "assetdetail_fid");
                sqldump += CreateSql("tbl_epcg", assetDtlId, "assetdetail_fid");
                sqldump += CreateSql("tbl_epcgexportdetails", assetDtlId, "assetdetail_fid");
                sqldump += CreateSql("tbl_assetshiftdetails", assetDtlId, "assetdetail_fid");
                sqldump += CreateSql("tbl_blockcalc", assetDtlId, "assetdetail_fid");

                // With IsChild equal to 1, the dump is appended to the existing SqlDump after a
                // "^^^" separator. Otherwise it replaces that value. The dump sits inside a quoted
                // literal, which is why CreateSql doubles its own quotes.
                if (Conversion.C.Int(ht["IsChild"]) == 1)
                {
                    sql = sql + "update tbl_assetsplit set SqlDump=Concat(SqlDump,'^^^','" + sqldump + "') where assetsplit_pid=" + sid + ";";
                }
                else
                {
                    sql = sql + "update tbl_assetsplit set SqlDump='" + sqldump + "' where assetsplit_pid=" + sid + ";";
                }

                // Each part gets a link row in tbl_assetsplitdetails and copies of the original's
                // child rows. Money columns are multiplied by ratio[ctr] and rounded to whole
                // units: ratio 0.25 turns cost 10000 into 2500 and accdep 3333 into round(833.25)
                // = 833.
                for (int ctr = 0; ctr < count; ctr++)
                {
                    sqllast = sqllast + aid[ctr] + ",";
                    sql = sql + "insert into tbl_assetsplitdetails(assetsplit_fid, newassetdetail_fid, company_fid) values(" + sid + "," + aid[ctr] + "," + Users.CompanyId + ");";
                    sql = sql + "insert into tbl_assetcost(assetdetail_fid,book_fid,cost,accdep,usedate,company_fid)  (select " + aid[ctr] + ",book_fid,round(cost*" + ratio[ctr] + "),round(accdep*" + ratio[ctr] + "),usedate,company_fid from tbl_assetcost where assetdetail_fid=" + assetDtlId + ");";
                    sql = sql + "insert into tbl_assetrates(assetdetail_fid , period_fid, book_fid, defaultdeprate, depmethod_fid, deprate, defaultshift, shiftapplicable, doubleshiftdeprate, tripleshiftdeprate, defaultwriteoff, writeoffbelowlimit, writeoffwdvpercent, writeoffwdvpercentForSLMOnly, addldeprate,days180,default180,lessthan180rate, company_fid, firstrecord) (select  " + aid[ctr] + ", period_fid, book_fid, defaultdeprate, depmethod_fid, deprate, defaultshift, shiftapplicable, doubleshiftdeprate, tripleshiftdeprate, defaultwriteoff, writeoffbelowlimit, writeoffwdvpercent, writeoffwdvpercentForSLMOnly, addldeprate,days180,default180,lessthan180rate, company_fid, firstrecord from tbl_assetrates where assetdetail_fid=" + assetDtlId + " );";
                    // In the balance copy, progdep takes the caller's accdep[ctr] as a plain
                    // number instead of a scaled column. Every other amount is scaled by the ratio
                    // like the cost rows.
                    sql = sql + "insert into tbl_assetdetailbalances(assetdetail_fid, period_fid, book_fid, openingbal, costaddition, salevalue, discardvalue, writeoff, depreciation, closingbal, company_fid, valueadj, depadj, depdouble, deptriple, depaddl, progcost, progdep, daysinuse, currLocation_fid, currCostcenter_fid, currCustodian_fid, currDepartment_fid, currAssetuser_fid, currAssetCategory_Fid, currDepMethod_Fid, currDepRate,useEndDate, useStartDate, monthsinuse, reasonforzero, subperiod_fid)  (select " + aid[ctr] + ",period_fid, book_fid, round(openingbal*" + ratio[ctr] + "), round(costaddition*" + ratio[ctr] + "), round(salevalue*" + ratio[ctr] + "), round(discardvalue*" + ratio[ctr] + "), round(writeoff*" + ratio[ctr] + "),round(depreciation*" + ratio[ctr] + ") , round(closingbal*" + ratio[ctr] + "), company_fid, round(valueadj*" + ratio[ctr] + "), round(depadj*" + ratio[ctr] + "), round(depdouble*" + ratio[ctr] + "), round(deptriple*" + ratio[ctr] + "), round(depaddl*" + ratio[ctr] + "),  round(progcost*" + ratio[ctr] + "), " + Conversion.C.Dbl(accdep[ctr]) + ", daysinuse, currLocation_fid, currCostcenter_fid, currCustodian_fid, currDepartment_fid, currAssetuser_fid, currAssetCategory_Fid, currDepMethod_Fid, currDepRate,useEndDate, useStartDate, monthsinuse, reasonforzero, subperiod_fid from tbl_assetdetailbalances   where assetdetail_fid=" + assetDtlId + ");";
                    sql = sql + "insert into tbl_assetwriteoffdetails( assetwriteoff_fid, assetdetail_fid, assetwriteoffvalue, company_fid)  (select assetwriteoff_fid, " + aid[ctr] + ", round(assetwriteoffvalue*" + ratio[ctr] + "), company_fid from tbl_assetwriteoffdetails where assetdetail_fid=" + assetDtlId + ");";
                    sql = sql + "insert into tbl_assetsaledetails(assetsale_fid, assetdetail_fid, assetsalevalue, company_fid)  (select assetsale_fid, " + aid[ctr] + ", round(assetsalevalue*" + ratio[ctr] + "), company_fid from tbl_assetsaledetails where assetdetail_fid=" + assetDtlId + ");";
                    sql = sql + "insert into tbl_assetdiscarddetails( assetdiscard_fid, assetdetail_fid, company_fid, discardvalue)  (select assetdiscard_fid, " + aid[ctr] + ",company_fid, round(discardvalue*" + ratio[ctr] + ") from tbl_assetdiscarddetails where assetdetail_fid=" + assetDtlId + ");";
                    // AMC, history, insurance, verification, UDF and shift rows carry no amounts
                    // here, so they are copied unchanged to each part. History keeps the
                    // original's type, changing only type_id.
                    sql = sql + "insert into tbl_assetamcdetails(assetamc_fid, assetdetail_fid, company_fid)  (select assetamc_fid, " + aid[ctr] + ", company_fid from tbl_assetamcdetails where assetdetail_fid=" + assetDtlId + ");";
                    sql = sql + "insert into tbl_assethistory(type, type_id, oldlocation_fid, oldcostcenter_fid, oldcustodian_fid, olddepartment_fid, oldassetuser_fid, newlocation_fid, newcostcenter_fid, newcustodian_fid, newdepartment_fid, newassetuser_fid, company_fid, changedate, oldblock_fid, oldassetcategory_fid, newblock_fid, newassetcategory_fid, oldAssetType_Fid, oldInwardType_Fid, oldOwnershipType_Fid, oldSubCategory_fid, newAssetType_Fid, newInwardType_Fid, newOwnershipType_Fid, newSubCategory_fid)  (select  type, " + aid[ctr] + ", oldlocation_fid, oldcostcenter_fid, oldcustodian_fid, olddepartment_fid, oldassetuser_fid, newlocation_fid, newcostcenter_fid, newcustodian_fid, newdepartment_fid, newassetuser_fid, company_fid, changedate, oldblock_fid, oldassetcategory_fid, newblock_fid, newassetcategory_fid, oldAssetType_Fid, oldInwardType_Fid, oldOwnershipType_Fid, oldSubCategory_fid, newAssetType_Fid, newInwardType_Fid, newOwnershipType_Fid, newSubCategory_fid from tbl_assethistory where type_id=" + assetDtlId + ");";
                    sql = sql + "insert into tbl_assetinsurancedetails(assetinsurance_fid, assetdetail_fid, company_fid) (select assetinsurance_fid, " + aid[ctr] + ", company_fid from tbl_assetinsurancedetails where assetdetail_fid=" + assetDtlId + ");";
                    sql = sql + "insert into tbl_assetmarketvaluationdetails(assetmarketvaluation_fid,assetdetail_fid, marketvalue, company_fid) (select assetmarketvaluation_fid, " + aid[ctr] + ",round(marketvalue*" + ratio[ctr] + "), company_fid from tbl_assetmarketvaluationdetails where assetdetail_fid=" + assetDtlId + ");";
                    sql = sql + "insert into tbl_assetverificationdetail(assetverification_fid, assetdetail_fid, assetverificationremarks, assetverificationdoneby, company_fid) (select assetverification_fid, " + aid[ctr] + ",assetverificationremarks, assetverificationdoneby, company_fid from tbl_assetverificationdetail where assetdetail_fid=" + assetDtlId + ");";
                    sql = sql + "insert into tbl_assetvouchers(voucherdate, PONo, PODate, vouchervendor_fid, voucherbillno, voucherbilldate, voucheramount, voucherparticulars, voucherremarks, assetdetail_fid, company_fid, voucherno) (select voucherdate, PONo, PODate, vouchervendor_fid, voucherbillno, voucherbilldate, round(voucheramount*" + ratio[ctr] + "), voucherparticulars, voucherremarks, " + aid[ctr] + ", company_fid, voucherno from tbl_assetvouchers where assetdetail_fid=" + assetDtlId + ");";
                    sql = sql + "insert into tbl_udfdetails(udf_fid,assetdetail_fid,udfdata) (select udf_fid, " + aid[ctr] + ", udfdata from tbl_udfdetails where assetdetail_fid=" + assetDtlId + ");";
                    sql = sql + "insert into tbl_assetcostbreakup( details,assetdetail_fid, amount, company_fid)  (select details," + aid[ctr] + ", round(amount*" + ratio[ctr] + "), company_fid from tbl_assetcostbreakup where assetdetail_fid=" + assetDtlId + ");";
                    sql = sql + "insert into tbl_assetimpairmentdetails(imp_fid, assetdetail_fid,impvalue, company_fid)  (select imp_fid, " + aid[ctr] + ", round(impvalue*" + ratio[ctr] + "), company_fid from tbl_assetimpairmentdetails where assetdetail_fid=" + assetDtlId + ");";
                    sql = sql + "insert into tbl_epcg( assetdetail_fid,exportproduct,purchaseprice, installedat, isepcg, totalobligation, dutypaid, dutysaved,licenseno, hascertificate, company_fid, address, obligationfactor, totalyears)  (select  " + aid[ctr] + ", exportproduct,round(purchaseprice*" + ratio[ctr] + "), installedat, isepcg, round(totalobligation*" + ratio[ctr] + "), round(dutypaid*" + ratio[ctr] + "), round(dutysaved*" + ratio[ctr] + "),licenseno, hascertificate, company_fid, address, obligationfactor, totalyears from tbl_epcg where assetdetail_fid=" + assetDtlId + ");";
                    sql = sql + "insert into tbl_epcgexportdetails(assetdetail_fid,amount,invoiceno, description, company_fid,invoicedate)  (select  " + aid[ctr] + ", round(amount*" + ratio[ctr] + "), invoiceno, description, company_fid,invoicedate from tbl_epcgexportdetails where assetdetail_fid=" + assetDtlId + ");";
                    sql = sql + "insert into tbl_assetshiftdetails(assetdetail_fid, shiftdate, shiftused, company_fid)  (select  " + aid[ctr] + ", shiftdate, shiftused, company_fid from tbl_assetshiftdetails where assetdetail_fid=" + assetDtlId + ");";
                    sql = sql + "insert into tbl_blockcalc( assetdetail_fid, period_fid, morethan180, costadd, sold, openingbal, progcost, progdep, depreciation, addlDep, closingbal, block_fid, company_fid)  (select  " + aid[ctr] + ",period_fid, morethan180, costadd, sold, round(openingbal*" + ratio[ctr] + "), round(progcost*" + ratio[ctr] + "), round(progdep*" + ratio[ctr] + "), round(depreciation*" + ratio[ctr] + "),round(addlDep*" + ratio[ctr] + ") ,round(closingbal*" + ratio[ctr] + ") , block_fid, company_fid from tbl_blockcalc where assetdetail_fid=" + assetDtlId + ");";
                }
                // Once every part holds its copies, the original's child rows, its detail and its
                // header are deleted in the same batch. @AssetID is read before the detail delete,
                // because the header is found through a join on the detail row. The returned count
                // is not checked.
                sql = sql + "delete from tbl_assetcost where assetdetail_fid=" + assetDtlId + ";delete from tbl_assetrates where assetdetail_fid=" + assetDtlId +
                    ";delete from tbl_assetdetailbalances where assetdetail_fid=" + assetDtlId + ";delete from tbl_assetwriteoffdetails where assetdetail_fid=" + assetDtlId +
                    ";delete from tbl_assetsaledetails where assetdetail_fid=" + assetDtlId + ";delete from tbl_assetdiscarddetails where assetdetail_fid=" + assetDtlId +
                    ";delete from tbl_assetverificationdetail where assetdetail_fid=" + assetDtlId + ";delete from tbl_assetamcdetails where assetdetail_fid=" + assetDtlId +
                    ";delete from tbl_assethistory where type_id=" + assetDtlId + ";delete from tbl_assetinsurancedetails where assetdetail_fid=" + assetDtlId +
                    ";delete from tbl_assetmarketvaluationdetails where assetdetail_fid=" + assetDtlId + ";delete from tbl_assetvouchers where assetdetail_fid=" + assetDtlId +
                    ";delete from tbl_udfdetails where assetdetail_fid=" + assetDtlId + ";delete from tbl_assetcostbreakup where assetdetail_fid=" + assetDtlId +
                    ";delete from tbl_assetimpairmentdetails where assetdetail_fid=" + assetDtlId + ";delete from tbl_epcg where assetdetail_fid=" + assetDtlId +
                    ";delete from tbl_epcgexportdetails where assetdetail_fid=" + assetDtlId + ";delete from tbl_assetshiftdetails where assetdetail_fid=" + assetDtlId +
                    ";delete from tbl_blockcalc where assetdetail_fid=" + assetDtlId + ";set @AssetID=(select asset_pid from tbl_assets join tbl_assetdetails on asset_pid=asset_fid where assetdetail_pid=" + assetDtlId + ") ;delete from tbl_assetdetails where assetdetail_pid=" + assetDtlId + ";delete from tbl_assets where asset_pid=@AssetID";
                dtr.UpdateDB(sql,out dtr.Err);
                // Balances of the new parts are then rebuilt in memory, for each part and for each
                // book listed in tbl_bookcompanywise except 'book1'. All resulting updates are
                // collected in OSQL and run in one final call.
                string OSQL = "";
                sql = "SELECT book_fid FROM tbl_bookcompanywise where book_fid <>'book1' and company_fid=" + Users.CompanyId;
                DataTable books = dtr.ExecuteDataTable(sql,out dtr.Err);
                for (int bctr = 0; bctr < books.Rows.Count; bctr++)
                {
                    for (int ctr = 0; ctr < count; ctr++)
                    {
                        // Rows come ordered by subperiodfrom, so each row can use the one before
                        // it. Cost and accdep come from the part's own tbl_assetcost row for the
                        // book. Residual settings come from both the category and the cost row,
                        // for the residual check.
                        sql = "select inwardtype_fid,assetdetailbalance_pid,subperiodfrom,subperiodto,subperiod_pid,closingbal,openingBal,costaddition as costadd,valueAdj,writeoff,depAdj,depreciation,depdouble,deptriple,depaddl,progcost,progdep,\r\n                            (select accdep from tbl_Assetcost where assetdetail_fid=" + aid[ctr] + " and book_fid='" + Conversion.C.Str(books.Rows[bctr]["book_fid"]) + @"' limit 1) as accdep,
                            (select cost from tbl_Assetcost where assetdetail_fid=" + aid[ctr] + " and book_fid='" + Conversion.C.Str(books.Rows[bctr]["book_fid"]) + @"' limit 1) as openingcost,
                            (select cost from tbl_Assetcost where assetdetail_fid=" + aid[ctr] + " and book_fid='" + Conversion.C.Str(books.Rows[bctr]["book_fid"]) + @"' limit 1) as cost,
                            (select residualvalue from tbl_assetcategorydetails where period_fid=period_pid and tbl_assets.AssetCategory_Fid=tbl_assetcategorydetails.AssetCategory_Fid and book_fid='" + Conversion.C.Str(books.Rows[bctr]["book_fid"]) + @"' limit 1) as cat_residualvalue,
                            (select residualtype from tbl_assetcategorydetails where period_fid=period_pid and tbl_assets.AssetCategory_Fid=tbl_assetcategorydetails.AssetCategory_Fid and book_fid='" + Conversion.C.Str(books.Rows[bctr]["book_fid"]) + @"' limit 1) as cat_residualtype,
                            (select residualvalue from tbl_Assetcost where assetdetail_fid=" + aid[ctr] + " and book_fid='" + Conversion.C.Str(books.Rows[bctr]["book_fid"]) + @"' limit 1) as residualvalue,
                            (select residualtype from tbl_Assetcost where assetdetail_fid=" + aid[ctr] + " and book_fid='" + Conversion.C.Str(books.Rows[bctr]["book_fid"]) + @"' limit 1) as residualtype 
                            from tbl_subperiods   join tbl_periods  on tbl_subperiods.period_fid=period_pid join tbl_assetdetailbalances on subperiod_pid=subperiod_fid 
                             join tbl_assetdetails on assetdetail_pid=tbl_assetdetailbalances.assetdetail_fid join tbl_assets on asset_pid=asset_fid
                            where  assetdetail_fid=" + aid[ctr] + " and tbl_periods.book_fid='" + Conversion.C.Str(books.Rows[bctr]["book_fid"]) + "'  order by subperiodfrom";
                        DataTable dt = dtr.ExecuteDataTable(sql,out dtr.Err);
                        if (dt != null)
                        {
                            double closing = 0;
                            for (int bal = 0; bal < dt.Rows.Count; bal++)
                            {
                                DataRow cdr = dt.Rows[bal];
                                DataRow pdr = null;
                                if (bal > 0)
                                    pdr = dt.Rows[bal - 1];
                                // The first subperiod opens at 0 when it has a cost addition, and
                                // openingcost is zeroed as well. Otherwise it opens at cost minus
                                // accumulated depreciation: cost 5000 and accdep 1000 give 4000.
                                // Later subperiods open at the previous closing.
                                if (bal == 0)
                                {
                                    if (Conversion.C.Dbl(cdr["costadd"]) != 0)
                                    {
                                        cdr["openingBal"] = 0;
                                        cdr["openingcost"] = 0;
                                    }
                                    else
                                        cdr["openingBal"] = Conversion.C.Dbl(cdr["openingcost"]) - Conversion.C.Dbl(cdr["accdep"]);
                                }
                                else
                                {
                                    cdr["openingBal"] = pdr["closingbal"];
                                }
                                // Closing equals opening plus addition, value adjustment and
                                // write-off, minus the depreciation adjustment and all
                                // depreciation kinds. Continuing the example, 500 of depreciation
                                // gives 3500, and 3500 becomes the next row's opening.
                                closing = Conversion.C.Dbl(cdr["openingBal"]) + Conversion.C.Dbl(cdr["costadd"]) + Conversion.C.Dbl(cdr["valueAdj"]) + Conversion.C.Dbl(cdr["writeoff"]) - Conversion.C.Dbl(cdr["depAdj"]) - Conversion.C.Dbl(cdr["depreciation"]) - Conversion.C.Dbl(cdr["depdouble"]) - Conversion.C.Dbl(cdr["deptriple"]) - Conversion.C.Dbl(cdr["depaddl"]);
                                #region
                                cdr["closingbal"] = closing;
                                // The closing is stored on the row first, because the residual
                                // check receives the row itself. closing is then read back from
                                // the row, so any change the check makes to closingbal reaches the
                                // next row.
                                DepCalc.ApplyResidualValueCheck(cdr, Conversion.C.Dbl(cdr["valueAdj"]), Conversion.C.Dbl(cdr["writeoff"]), Conversion.C.Dbl(cdr["depAdj"]));
                                closing = Conversion.C.Dbl(cdr["closingbal"]);
                                // The first row starts progdep at accdep and progcost at
                                // openingcost. A later row's progdep is the previous progdep plus
                                // the previous row's depreciation amounts. Its progcost is the
                                // previous row's openingcost plus that row's addition, value
                                // adjustment and write-off.
                                if (bal == 0)
                                {
                                    cdr["progdep"] = Conversion.C.Dbl(cdr["accdep"]);
                                    cdr["progcost"] = Conversion.C.Dbl(cdr["openingcost"]);

                                }
                                else
                                {
                                    cdr["progdep"] = Conversion.C.Dbl(pdr["progdep"]) + Conversion.C.Dbl(pdr["depreciation"]) + Conversion.C.Dbl(pdr["depadj"]) + Conversion.C.Dbl(pdr["depdouble"]) + Conversion.C.Dbl(pdr["deptriple"]) + Conversion.C.Dbl(pdr["depaddl"]);
                                    cdr["progcost"] = Conversion.C.Dbl(pdr["openingcost"]) + Conversion.C.Dbl(pdr["costadd"]) + Conversion.C.Dbl(pdr["valueadj"]) + Conversion.C.Dbl(pdr["writeoff"]);
                                }
                                #endregion
                                // Only openingbal, the depreciation columns, closingbal, progcost
                                // and progdep are written back. Each update matches the balance
                                // row by its own id.
                                OSQL = OSQL + "update tbl_assetdetailbalances set openingbal=" + Conversion.C.Dbl(cdr["openingBal"]) + ",depreciation=" + Conversion.C.Dbl(cdr["depreciation"]) + ",depdouble=" + Conversion.C.Dbl(cdr["depdouble"]) + ",deptriple=" + Conversion.C.Dbl(cdr["deptriple"]) + ",depaddl=" + Conversion.C.Dbl(cdr["depaddl"]) + ",closingbal=" + Conversion.C.Dbl(cdr["closingbal"]) + ",progcost=" + Conversion.C.Dbl(cdr["progcost"]) + ",progdep=" + Conversion.C.Dbl(cdr["progdep"]) + " where assetdetailbalance_pid=" + Conversion.C.Int(cdr["assetdetailbalance_pid"]) + ";";
                            }
                        }
                    }
                }
                // Surrounding spaces and semicolons are trimmed from the collected text before it
                // runs.
                OSQL = OSQL.Trim(" ;".ToCharArray());
                dtr.UpdateDB(OSQL,out dtr.Err);
                // When the original was a parent asset, the balances view is refilled for the
                // original and all of its parts through the sqllast list.
                if (Conversion.C.Bool(ht["IsParentAsset"]))
                {
                    sql = Depreciation.FillAssetdetailsBalancesView("", 0, 0, sqllast + assetDtlId);//Fill balances View
                    dtr.UpdateDB(sql,out dtr.Err);
                }

                // The split reports 1 whatever the separate batches returned, so it always ends in
                // the success message.
                isdone = 1;
            }
            if (ht.ContainsKey("SplitAsset"))
            {
                
                // SplitAsset clones one part of detail detailId. The new header copies the source
                // header. The new detail takes code, no-date code, description, physical number,
                // quantity and parent from the field object, with cenvat and forexloss scaled by
                // ratio.
                FieldNames.AssetDetails assetdetails = (FieldNames.AssetDetails)ht["SplitAsset"];

                double ratio = Conversion.C.Dbl(ht["ratio"]);
                string id = Conversion.C.Str(ht["detailId"]);
                uni = "0625";
                sql = "";
                Hashtable htable = new Hashtable();
                sql = sql = "insert into tbl_assets( block_fid, assetcategory_fid, location_fid, costcenter_fid, custodian_fid, department_fid, assetdescription, company_fid) " +
                    "(select  block_fid, assetcategory_fid, location_fid, costcenter_fid, custodian_fid, department_fid, assetdescription, tbl_assets.company_fid from tbl_assets join tbl_assetdetails on asset_pid=asset_fid where assetdetail_pid=" + id + ");";
                // The new detail id follows the same rule as a new asset: one above the highest id
                // across the main and temp detail tables.
                sql += " set @maxid=ifnull((select max(assetdetail_pid) from (select max(assetdetail_pid) as assetdetail_pid from tbl_assetdetails union select max(assetdetail_pid) as assetdetail_pid from tbl_assetdetailstemp) as tbl),0)+1 ;";
                sql = sql + " insert into tbl_assetdetails(assetdetail_pid, asset_fid, assettype_fid, inwardtype_fid, ownershiptype_fid, assetcode, assetcodenodate, barcode, assetdetaildescription, assetremarks, estimatedlifeexpirydate, estimatedlifeinyears, purchasedate, cenvat, forexloss, quantity, measurementunit_fid,assetvendor_fid, manufacturer_fid, serialno, modelno, chassisno, docno, docdate, warrantyupto, assetuser_fid, color, shape, size, madeof, warrantytype, brandname, company_fid, NewAsset, acbrief, assetcode1, subcategory_fid, useparentdate, leasedate, parentid, quantitywisedepr, manufacturingdate, overrideleasemethod, assetgroup_fid, wfstatus_fid,CalculateDeprOnExpiry) (select @maxid, last_insert_id(), assettype_fid, inwardtype_fid, ownershiptype_fid, '" + SqlText(assetdetails.AssetCode) + "', '" + SqlText(assetdetails.AssetCodeNoDate) + "', barcode, '" + SqlText(assetdetails.AssetDescription) + "', assetremarks, estimatedlifeexpirydate, estimatedlifeinyears, purchasedate, round(cenvat*" + ratio + "), round(forexloss*" + ratio + "), " + assetdetails.Qunatity + ", measurementunit_fid,assetvendor_fid, manufacturer_fid, serialno, modelno, chassisno, docno, docdate, warrantyupto, assetuser_fid, color, shape, size, madeof, warrantytype, brandname, company_fid, NewAsset, acbrief, '" + SqlText(assetdetails.AssetCode1) + "', subcategory_fid, useparentdate, leasedate, " + assetdetails.ParentId + ", quantitywisedepr, manufacturingdate, overrideleasemethod, assetgroup_fid, wfstatus_fid,CalculateDeprOnExpiry from tbl_assetdetails where assetdetail_pid =" + id + ");";
                // Images and attachments follow the new detail through @maxid. Stored documents
                // are copied through the same oldid join used when duplicating.
                sql = sql + " insert into tbl_assetimage(assetdetail_fid,image1,image2,image3,image4,image5,company_fid) select @maxid,image1,image2,image3,image4,image5,company_fid from tbl_assetimage where assetdetail_fid=" + id + " and company_fid=" + Users.CompanyId + ";";
                sql = sql + " insert into tbl_assetattachments(attachmentdescription, isemebededinDB, assetdetail_fid, attachmentname, company_fid,oldid)\r\n                                select attachmentdescription, isemebededinDB, @maxid, attachmentname, company_fid,attachment_pid from tbl_assetattachments  where assetdetail_fid=" + id + ";";
                sql += " set @attachment_pid=last_insert_id();";
                sql = sql + " insert into tbl_attachmentstore(documentname, attachmentfilepath, attachmentstored, attachment_fid, company_fid)\r\n                        select documentname, attachmentfilepath, attachmentstored, newatt.attachment_pid, newatt.company_fid from tbl_assetattachments as newatt join tbl_attachmentstore on tbl_attachmentstore.attachment_fid=newatt.oldid where newatt.assetdetail_fid=@maxid;";
                // The new detail id is returned straight from this select, so this path skips the
                // shared message below.
                sql += "select @maxid";
                return Conversion.C.Int(dtr.GetExecuteScalar(sql, out dtr.Err));
            }

            // Shared end for branches without their own return. A positive isdone shows the
            // success text, and anything else shows the error text with the user's GPName and the
            // current uni tag.
            if (isdone > 0)
            {
                DisplayMessage.ShowMessage(1, "Asset details  was successfully created." ,dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request." ,"M" + Users.GPName + "UID" + uni + dtr.Err);
            }

            return isdone;
        }
        /// <summary>Sets the default parent.</summary>
        /// <param name="pcs">The PCS.</param>
        /// <param name="isparent">The isparent.</param>
        /// <param name="assetDetail">The asset detail.</param>
        private string SetDefaultparentNew(int pcs, bool[] isparent, string[] assetDetail)
        {
            // Builds one update per flagged parent, setting parentid of that parent's children in
            // the current company to the '###' marker. The doubled quotes give a quoted value only
            // once the text itself sits inside a quoted literal. Both arrays need at least pcs
            // entries.
            string sql = "";
            for (int ctr = 0; ctr < pcs; ctr++)
            {
                if (Conversion.C.Bool(isparent[ctr]))
                {
                    sql = sql + " update tbl_assetdetails set parentid= ''###'' where parentid=" + Conversion.C.Int(assetDetail[ctr]) + " and company_fid=" + Users.CompanyId + ";";
                }
            }

            return sql;
        }
        /// <summary>
        /// Turns any value into text, where Convert.ToString gives an empty string for null, and
        /// escapes it with MySqlHelper.EscapeString. Callers still add the surrounding single
        /// quotes themselves.
        /// </summary>
        private static string SqlText(object value)
        {
            return global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(Convert.ToString(value));
        }
        /// <summary>
        /// Sends the company's active 'informtoassetuser' letter to the email of the given asset
        /// user about the given detail. The result does not affect the caller, since the method
        /// returns nothing.
        /// </summary>
        private void SendAssetUserMailMail(int AssetDetailId,int assetUserID)
        {
            string sql = "";
            DataSet ds = new DataSet();
            // One batch returns four result sets: the detail with its master names, the user with
            // department and location names, the letter, and the mail settings. They are named
            // before the dataset is handed to LetterConstants.GetLetterText.
            sql = "select * from tbl_assetdetails join  tbl_assets on asset_pid=asset_fid \r\n                               left join tbl_block on block_pid=block_fid \r\n                               left join tbl_assetcategory on assetcategory_pid=assetcategory_fid \r\n                               left join tbl_location on location_fid=location_pid \r\n                               left join tbl_costcenter on costcenter_fid=costcenter_pid \r\n                               left join tbl_custodian on custodian_fid=custodian_pid \r\n                               left join tbl_department on department_fid=department_pid  \r\n                               left join tbl_assettypes on assettype_pid=assettype_fid \r\n                               left join tbl_inwardtypes on inwardtype_pid=inwardtype_fid \r\n                               left join tbl_measurementunit on measurementunit_pid=measurementunit_fid\r\n                               left join tbl_manufacturer on manufacturer_pid=manufacturer_fid\r\n                               left join tbl_assetvouchervendor on assetvouchervendor_pid=assetvendor_fid\r\n                               left join tbl_ownershiptype on ownershiptype_pid=ownershiptype_fid where assetdetail_pid=" + AssetDetailId + " and tbl_assetdetails.company_fid=" + Users.CompanyId;
            sql = sql + "; select *,departmentname as assetuserdeptname,locationname as assetuserlocationname from tbl_assetusers  left join tbl_location on tbl_assetusers.assetuserlocation_fid=location_pid left join tbl_department on tbl_assetusers.assetuserdepartment_fid=department_pid where assetuser_pid=" + assetUserID + " and tbl_assetusers.company_fid=" + Users.CompanyId;
            sql = sql + "; select * from tbl_letter  where lettertype_fid='informtoassetuser' and isactive=1 and company_fid=" + Users.CompanyId + " limit 1";
            sql = sql + "; select * from tbl_emailconfig  where  company_fid=" + Users.CompanyId + " limit 1";
            ds = dtr.ExecuteDataSet(sql, out dtr.Err);
            LetterConstants LC = new LetterConstants();
            if (ds != null)
            {
                ds.Tables[0].TableName = "AssetDetails";
                ds.Tables[1].TableName = "AssetUser";
                ds.Tables[2].TableName = "Letter";
                ds.Tables[3].TableName = "EmailConfig";
                //1.Get mail content
                DataTable dt1 = ds.Tables["AssetUser"];
                DataTable dt3 = ds.Tables["Letter"];
                DataTable dt4 = ds.Tables["EmailConfig"];

                // Mail is sent only when the user, an active letter and a mail configuration all
                // exist; the detail set may be empty. The subject comes from the letter, cc and
                // bcc from the configuration, and the sender is the configured address.
                if (dt1.Rows.Count > 0 && dt4.Rows.Count > 0 && dt3.Rows.Count > 0)
                {
                    string Subject = "";
                    string message = LC.GetLetterText(ds);
                    Subject = Conversion.C.Str(dt3.Rows[0]["lettersubject"]);
                    string cc = Conversion.C.Str(dt4.Rows[0]["emailcc"]);
                    string bcc = Conversion.C.Str(dt4.Rows[0]["emailbcc"]);
                    DispatchEmail objMail = new DispatchEmail();
                    objMail.EmailID = Conversion.C.Str(dt4.Rows[0]["emailid"]);
                    objMail.IsSSL = Conversion.C.Bool(dt4.Rows[0]["isssl"]);
                    objMail.LoginUserId = Conversion.C.Str(dt4.Rows[0]["loginuserid"]);
                    objMail.LoginPassword = Conversion.C.Str(Conversion.C.Str(dt4.Rows[0]["loginpassword"]));
                    objMail.SMTPServer = Conversion.C.Str(dt4.Rows[0]["smtpserver"]);
                    objMail.PortNo = Conversion.C.Int(dt4.Rows[0]["portno"]);
                    objMail.Exchange_Server_Type = Conversion.C.Str(dt4.Rows[0]["Exchange_Server_Type"]);
                    objMail.Server_Type = Conversion.C.Str(dt4.Rows[0]["Server_Type"]);
                    objMail.auto_discovery = Conversion.C.Bool(dt4.Rows[0]["auto_discovery"]);
                    objMail.exchangeserverurl = Conversion.C.Str(dt4.Rows[0]["exchangeserverurl"]);
                    objMail.ModuleInfo = "Assets Information";
                    string result = "";
                    // Any exception from SendMail is caught and dropped, so it does not reach the
                    // save that called this method. The out result text is not examined.
                    try
                    {
                        objMail.SendMail(Conversion.C.Str(dt1.Rows[0]["email"]), objMail.EmailID, cc, bcc, Subject, message, out result);
                    }
                    catch (Exception)
                    {

                    }
                }
            }
        }

        public string WfSql(string status, string id)
        {
            string sql = "insert into tbl_entityworkflowstatus( entityid,entitytype, maker_user_fid,wfstatus,wfstatusdate,wfaction) values(" + id + ",'ASSET', " + Users.UserId + ",'" + status + "',now(),'ADD') ;update tbl_assetdetailstemp set wfstatus_fid=last_insert_id() where assetdetail_pid=" + id;
            return sql;
        }

        /// <summary>
        /// Turns the rows of table tbl for detail aid into insert statements for the split dump,
        /// with id naming the column to filter on. For tbl_assetimage and tbl_assetAttachment it
        /// returns an update setting assetdetail_fid to the '###' marker instead.
        /// </summary>
        public string CreateSql(string tbl, string aid, string id)
        {
            string sql = "";
            if (tbl == "tbl_assetimage")
            {
                sql = " update tbl_assetimage set assetdetail_fid = ''###'' where assetdetail_fid = " + aid + " and company_fid= " + Users.CompanyId + ";";
            }
            else if (tbl == "tbl_assetAttachment")
            {
                sql = " update tbl_assetattachments set assetdetail_fid = ''###'' where assetdetail_fid = " + aid + " and company_fid= " + Users.CompanyId + ";";
            }
            else
            {
                // tbl_assets has no detail column, so its row is found through the detail's
                // asset_fid.
                sql = "select * from " + tbl + " where " + id + "=" + aid;
                if (tbl == "tbl_assets")
                    sql = "select tbl_assets.* from tbl_assets join tbl_assetdetails on asset_pid=asset_fid where assetdetail_pid=" + aid;

                DataTable dt = dtr.ExecuteDataTable(sql, out dtr.Err);
                sql = "";
                // A null table or no rows gives an empty string, so that table adds nothing to the
                // dump.
                if (dt == null)
                    return "";

                DataRow dr;
                if (dt.Rows.Count > 0)
                    dr = dt.Rows[0];
                else
                    return "";
                string fieldnames = "";
                string fieldvalues = "";

                // Every row of the table gives its own insert, so a detail with three cost rows
                // adds three inserts.
                for (int ctr = 0; ctr < dt.Rows.Count; ctr++)
                {
                    fieldnames = "";
                    fieldvalues = "";

                    for (int cols = 0; cols < dt.Columns.Count; cols++)
                    {
                        // Every *_pid column except assetdetail_pid is left out, so running the
                        // insert does not reuse the old keys. byte[] columns are left out as well.
                        if (dt.Columns[cols].ColumnName.ToLower() != "assetdetail_pid" && dt.Columns[cols].ColumnName.ToLower().EndsWith("_pid"))
                        {//skip pids
                        }
                        else
                        {
                            if (dt.Columns[cols].DataType == System.Type.GetType("System.Byte[]"))
                            {
                            }
                            else
                            {
                                fieldnames = fieldnames + dt.Columns[cols].ColumnName + ",";
                                // assetdetail_pid becomes @maxid and asset_fid becomes
                                // last_insert_id(), which ties the detail to the header inserted
                                // just before it. Detail references, and type_id of history rows,
                                // become the '###' marker, and parentid becomes the '$$$' marker.
                                if (dt.Columns[cols].ColumnName.ToLower() == "assetdetail_pid")
                                {
                                    fieldvalues = fieldvalues + "@maxid,";
                                }
                                else if (dt.Columns[cols].ColumnName.ToLower() == "asset_fid")
                                {
                                    fieldvalues = fieldvalues + "last_insert_id(),";
                                }
                                else if (dt.Columns[cols].ColumnName.ToLower() == "assetdetail_fid" || (tbl == "tbl_assethistory" && dt.Columns[cols].ColumnName.ToLower() == "type_id"))
                                {
                                    fieldvalues = fieldvalues + "''###'',";
                                }
                                else if (dt.Columns[cols].ColumnName.ToLower() == "parentid")
                                {
                                    fieldvalues = fieldvalues + "''$$$'',";
                                }
                                else if (dt.Columns[cols].DataType == System.Type.GetType("System.String"))
                                {
                                    fieldvalues = fieldvalues + "''" + Conversion.C.Str(dt.Rows[ctr][cols]).Replace("\\", "\\\\\\\\").Replace("'", "''''") + "'',";

                                }
                                else if (dt.Columns[cols].DataType == System.Type.GetType("System.DateTime"))
                                {
                                    if (Conversion.C.IsEmpty(dr[cols]))
                                        fieldvalues = fieldvalues + "null,";
                                    else
                                        fieldvalues = fieldvalues + "''" + Conversion.C.Date(dt.Rows[ctr][cols]).ToString("yyyy/MM/dd") + "'',";

                                }
                                else
                                {
                                    fieldvalues = fieldvalues + "''" + Conversion.C.Dbl(dt.Rows[ctr][cols]) + "'',";
                                }
                            }
                        }
                    }

                    // Removes the trailing comma that the column loop leaves on each list.
                    if (fieldvalues.LastIndexOf(",") == fieldvalues.Length - 1)
                        fieldvalues = fieldvalues.Substring(0, fieldvalues.Length - 1);

                    if (fieldnames.LastIndexOf(",") == fieldnames.Length - 1)
                        fieldnames = fieldnames.Substring(0, fieldnames.Length - 1);

                    // A detail row gets its own set @maxid, using the two-table maximum plus 1, so
                    // the dump's detail receives a fresh id when the statements run.
                    if (tbl == "tbl_assetdetails")
                    {
                        sql = sql + "set @maxid=ifnull((select max(assetdetail_pid) from (select max(assetdetail_pid) as assetdetail_pid from tbl_assetdetails union select max(assetdetail_pid) as assetdetail_pid from tbl_assetdetailstemp) as tbl),0)+1;";
                    }
                    sql = sql + "insert into " + tbl + "(" + fieldnames + ") values(" + fieldvalues + ");";
                }
            }
            return sql;
        }
        /// <summary>
        /// Dispatches on Type: "AssetUpdate", which is an ordinary edit or, with ProcessType "WIP",
        /// a bulk work-in-progress update; "WFStatusUpdate"; and "CopyAssetcode". Any other Type
        /// returns 0 with no message, and uni is set once for all branches.
        /// </summary>
        public override int UpdateData(Object o)
        {
            uni = "0626";
            string sql = "";
            Hashtable ht = (Hashtable)o;

            if (Conversion.C.Str(ht["Type"]) == "AssetUpdate")
            {
                FieldNames.AssetDetails assetdetails = (FieldNames.AssetDetails)ht["AssetDetails"];

                if (Conversion.C.Str(ht["ProcessType"]) != "WIP")
                {
                    // For an ordinary edit, an empty expiry date becomes null, and so does an
                    // empty or null lease date. A code used by another detail of the company, with
                    // this row excluded, returns -99.
                    string purdate = "'" + DAL.DataTier.yymmdd(assetdetails.PurchaseDate) + "'";
                    string exprydate = "";
                    string leasedate = "";
                    if (assetdetails.EstimatedLifeExpiryDate == "")
                    {
                        exprydate = "null";
                    }
                    else
                    {
                        exprydate = "'" + DAL.DataTier.yymmdd(assetdetails.EstimatedLifeExpiryDate) + "'";
                    }
                    if (assetdetails.LeaseDate == "" || assetdetails.LeaseDate == null)
                    {
                        leasedate = "null";
                    }
                    else
                    {
                        leasedate = "'" + DAL.DataTier.yymmdd(assetdetails.LeaseDate) + "'";
                    }
                    string strQry = "select assetcode from tbl_assetdetails where assetcode = '" + SqlText(assetdetails.AssetCode) + "' and company_fid=" + Users.CompanyId + " and assetdetail_pid<>'" + assetdetails.AssetDetial_Pid + "'";

                    if (dtr.checkloginexist(strQry, out dtr.Err))
                    {
                        DisplayMessage.ShowMessage(2, "Asset with same code  already exists.", dtr.Err);
                        return -99;
                    }

                    // The header is updated by Asset_Fid and the detail in TableName by
                    // AssetDetial_Pid. Both go into one batch, which runs after the previous asset
                    // user is read.
                    sql = "update tbl_assets set block_fid='" + assetdetails.Block_Fid + "',assetcategory_fid='" + assetdetails.AssetCategory_Fid + "',location_fid='" + assetdetails.Location_Fid + "',costcenter_fid='" + assetdetails.CostCenter_Fid + "',custodian_fid='" + assetdetails.Custodian_Fid +
                          "',department_fid='" + assetdetails.Department_Fid + "',company_fid='" + Users.CompanyId + "' where asset_pid='" + assetdetails.Asset_Fid + "'";
                    sql = sql + ";update " + Conversion.C.Str(ht["TableName"]) + " set assettype_fid='" + assetdetails.AssetType_Fid + "',inwardtype_fid='" + assetdetails.InwardType_Fid + "',ownershiptype_fid='" + assetdetails.OwnershipType_Fid +
                          "',assetcode='" + SqlText(assetdetails.AssetCode) + "',assetcode1='" + SqlText(assetdetails.AssetCode1) + "',barcode='" + SqlText(assetdetails.Barcode) + "',assetdetaildescription='" + SqlText(assetdetails.AssetDescription) +
                          "',assetremarks='" + SqlText(assetdetails.AssetRemarks) + "',estimatedlifeexpirydate=" + exprydate + ",estimatedlifeinyears='" + assetdetails.EstimatedLifeInYears +
                          "',purchasedate=" + purdate + ",cenvat='" + assetdetails.CenVat + "',forexloss='" + assetdetails.ForexLoss + "',quantity='" + assetdetails.Qunatity +
                          "',assetgroup_fid=" + assetdetails.AssetGroup_Fid + ",measurementunit_fid='" + assetdetails.MeasurementUnit_Fid + "',company_fid=" + Users.CompanyId + ", acbrief = '" + SqlText(assetdetails.AcBrief) + "',subcategory_fid=" + assetdetails.SubCategory_fid + ",parentid=" + assetdetails.ParentId + ",quantitywisedepr=" + assetdetails.QuantitywiseDepr + ",leasedate=" + leasedate + ",useparentdate=" + assetdetails.UseParentDate + ",overrideleasemethod=" + assetdetails.LeaseOverride + ",assetuser_fid=" + assetdetails.AssetUser_Fid + ",CalculateDeprOnExpiry =" + assetdetails.CalculateDeprOnExpiry + "  where assetdetail_pid='" + assetdetails.AssetDetial_Pid + "'";
                    // A rejected row is resubmitted in the same batch, adding a SUBMIT workflow
                    // entry.
                    if (Conversion.C.Str(ht["WfStatus"]).ToUpper() == "REJECT")
                    {
                        sql = sql + ";" + WfSql("SUBMIT", assetdetails.AssetDetial_Pid.ToString());
                    }
                }
                else if (Conversion.C.Str(ht["ProcessType"]) == "WIP")
                {
                    // The WIP path covers the comma-separated ids in AssetDetailsPid. Cdate
                    // becomes the new use date, and ChangeDate is the date of the WIP status rows.
                    string CDate = Conversion.C.Str(ht["Cdate"]);
                    string RefreshCdate = "'" + DAL.DataTier.yymmdd(CDate) + "'";
                    string ChDate = Conversion.C.Str(ht["ChangeDate"]);
                    string str = "'" + DAL.DataTier.yymmdd(ChDate) + "'";
                    sql = "SELECT assetdetail_pid,assetcode,purchasedate FROM tbl_assetdetails where assetdetail_pid in(" + Conversion.C.Str(ht["AssetDetailsPid"]) + ");";
                    DataTable dt = dtr.ExecuteDataTable(sql, out dtr.Err);
                    StringBuilder StrBudr = new StringBuilder();
                    if (dt != null)
                    {
                        string assetcode1 = "";
                        string assetcode0 = "";
                        string assetcode = "";
                        int assetpid = 0;
                        // Every selected asset is checked, and one whose purchase date falls after
                        // Cdate has its code listed. After the loop, any listed code stops the
                        // whole update with a message and a return of 0, before anything is
                        // written.
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            DataRow dr = dt.Rows[i];
                            DateTime myDate = Conversion.C.Date(dr["purchasedate"]);
                            string getChangeDate = myDate.ToString("yyyy-MM-dd");
                            string getConvertedChangeDate = DAL.DataTier.yymmdd(CDate);
                            if (Conversion.C.Date(getConvertedChangeDate) < Conversion.C.Date(getChangeDate))
                            {
                                assetcode1 = assetcode1 + Conversion.C.Str(dt.Rows[i][1]) + ",";
                            }

                            assetpid = Conversion.C.Int(dr["assetdetail_pid"]);
                            DateTime Recalculateddate = Conversion.C.Date(DAL.MSDataTier.yy_mm_dd(getConvertedChangeDate));
                            assetcode0 = Conversion.C.Str(dr["assetcode"]);

                            // Date tokens in the stored code are filled from Cdate: $UD1$
                            // ddMMyyyy, $UD2$ ddMMMyyyy, $UD3$ two-digit day, $UD4$ two-digit
                            // month, $UD5$ month abbreviation, $UD6$ four-digit year and $UD7$
                            // two-digit year. An update is queued only when the code actually
                            // changed.
                            string modifiedassetcode = assetcode0.Replace("$UD1$", Recalculateddate.ToString("ddMMyyyy")).Replace("$UD2$", Recalculateddate.ToString("ddMMMyyyy")).Replace("$UD3$", Recalculateddate.Day.ToString().PadLeft(2, '0')).Replace("$UD4$", Recalculateddate.Month.ToString().PadLeft(2, '0')).Replace("$UD5$", Recalculateddate.ToString("MMM")).Replace("$UD6$", Recalculateddate.Year.ToString()).Replace("$UD7$", Recalculateddate.ToString("yy"));
                            assetcode = modifiedassetcode;
                            if (assetcode0 != assetcode)
                            {
                                StrBudr.AppendLine(" update tbl_assetdetails set assetcode ='" + SqlText(assetcode) + "' where assetdetail_pid=" + assetpid + " and company_fid=" + Users.CompanyId + ";");
                            }

                          

                        }
                        if (Conversion.C.Str(assetcode1) != "")
                        {
                            DisplayMessage.ShowMessage(2, "Use date cannot be less than Purchase date. Asset Code (" + assetcode1 + ")", dtr.Err);
                            return 0;
                        }
                    }

                    // The use date is set on every book's cost row for the ids. The code changes,
                    // the optional parent and the asset type from AssetType_Pid follow in the same
                    // batch.
                    sql = " update tbl_assetcost set usedate= " + RefreshCdate + " where company_fid = " + Users.CompanyId + " and assetdetail_fid in(" + Conversion.C.Str(ht["AssetDetailsPid"]) + ");";

                    sql = sql + StrBudr.ToString();
                    if (Conversion.C.Int(ht["ParentId"]) > 0)
                    {
                        sql = sql + " update tbl_assetdetails set parentid =" + Conversion.C.Int(ht["ParentId"]) + " where assetdetail_pid in (" + Conversion.C.Str(ht["AssetDetailsPid"]) + ") and company_fid = " + Users.CompanyId + ";"; ;

                    }
                    sql = sql + " update tbl_assetdetails set assettype_fid= '" + SqlText(Conversion.C.Str(ht["AssetType_Pid"])) + "' where assetdetail_pid in(" + Conversion.C.Str(ht["AssetDetailsPid"]) + ") and company_fid = " + Users.CompanyId + ";";

                    // When any master entry is present, all listed master columns are written
                    // together through Conversion.C.Int, not only the filled ones. The key names
                    // match those in the masters column that SelectData builds for "use".
                    if ((!Conversion.C.IsEmpty(ht["ddlBlockName"]) || (!Conversion.C.IsEmpty(ht["ddlAssetCat"]) || (!Conversion.C.IsEmpty(ht["ddlLocation"])) || (!Conversion.C.IsEmpty(ht["ddlCostCenter"])) || (!Conversion.C.IsEmpty(ht["ddlDepartment"])) || (!Conversion.C.IsEmpty(ht["ddlCustodian"])) || (!Conversion.C.IsEmpty(ht["ddlSub"])) || (!Conversion.C.IsEmpty(ht["ddlAssetGroup"])) || (!Conversion.C.IsEmpty(ht["ddlOUser"])) || (!Conversion.C.IsEmpty(ht["ddlDMeasurement"])))))
                    {
                        // The asset_fid list goes into temporary table dt1 because MySQL rejects
                        // an update of tbl_assetdetails that filters on a subquery reading
                        // tbl_assetdetails itself. dt1 is dropped at the end of the batch.
                        sql = sql + " create temporary table dt1 as select asset_fid from tbl_assetdetails where assetdetail_pid in (" + Conversion.C.Str(ht["AssetDetailsPid"]) + ");";
                        sql = sql + " update tbl_assets set block_fid=" + Conversion.C.Int(ht["ddlBlockName"]) + ",assetcategory_fid=" + Conversion.C.Int(ht["ddlAssetCat"]) + ",location_fid=" + Conversion.C.Int(ht["ddlLocation"]) + ",costcenter_fid=" + Conversion.C.Int(ht["ddlCostCenter"]) + ",custodian_fid=" + Conversion.C.Int(ht["ddlCustodian"]) + ",department_fid=" + Conversion.C.Int(ht["ddlDepartment"]) + " where asset_pid in(select asset_fid from dt1) and company_fid = " + Users.CompanyId + ";";
                        sql = sql + " update tbl_assetdetails set measurementunit_fid=" + Conversion.C.Int(ht["ddlDMeasurement"]) + ",assetuser_fid =" + Conversion.C.Int(ht["ddlOUser"]) + ",subcategory_fid=" + Conversion.C.Int(ht["ddlSub"]) + ",assetgroup_fid=" + Conversion.C.Int(ht["ddlAssetGroup"]) + "  where asset_fid in(select asset_fid from dt1) and company_fid = " + Users.CompanyId + ";";
                        sql = sql + " drop table dt1;";

                    }
                    // A tbl_wipstatus row with ChangeDate and the escaped Description is added for
                    // each positive id.
                    string[] Ids = Conversion.C.Str(ht["AssetDetailsPid"]).Split(',');
                    for (int ctr = 0; ctr < Ids.Length; ctr++)
                    {
                        if (Conversion.C.Int(Ids[ctr]) > 0)
                        {
                            sql = sql + " insert into tbl_wipstatus (company_fid,assetdetail_fid,changedate,description)values(" + Users.CompanyId + "," + Conversion.C.Int(Ids[ctr]) + "," + str + ",'" + SqlText(Conversion.C.Str(ht["Description"])) + "');";
                        }
                    }

                }
                // For ordinary edits, the current asset user is read before the batch runs. Mail
                // is then sent only when a positive new user differs from that earlier user.
                int assetuser = 0;
                if (Conversion.C.Str(ht["ProcessType"]) != "WIP")
                {
                    string sqlselectAssetUser = "select assetuser_fid from tbl_assetdetails where assetdetail_pid =" + assetdetails.AssetDetial_Pid + " and company_fid=" + Users.CompanyId;
                    assetuser = Conversion.C.Int(dtr.GetExecuteScalar(sqlselectAssetUser, out dtr.Err));
                }
                int isdone = dtr.UpdateDB(sql, out dtr.Err);
                if (isdone > 0)
                {
                    DisplayMessage.ShowMessage(1, "Asset details were successfully updated.", dtr.Err);
                }
                else
                {
                    DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "U" + uni + dtr.Err);
                }
                if (Conversion.C.Str(ht["ProcessType"]) != "WIP")
                {
                    if (isdone > 0 && assetdetails.AssetUser_Fid > 0 && assetuser != assetdetails.AssetUser_Fid)
                    {
                        SendAssetUserMailMail(assetdetails.AssetDetial_Pid, assetdetails.AssetUser_Fid);
                    }
                }

                return isdone;
            }

            if (Conversion.C.Str(ht["Type"]) == "WFStatusUpdate")
            {


                // Workflow status changes pass the Hashtable to UpdateDB with the stored procedure
                // sp_WFAction_Asset. A positive result chooses the success message.
                int susDone = dtr.UpdateDB(ht, "sp_WFAction_Asset", out dtr.Err);

                if (susDone > 0)
                    DisplayMessage.ShowMessage(1, "Status succefully set", dtr.Err);
                else
                { DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "U" + uni + dtr.Err); }
                return susDone;
            }
            // Copy asset code to barcode and/or physical number
            if (Conversion.C.Str(ht["Type"]) == "CopyAssetcode")
            {
                // Rows of dtAssetCode need assetdetail_pid and assetcode columns, the same two
                // that SelectData returns for "SelectAssetcode". With both flags set the code goes
                // to barcode and assetcode1, otherwise to whichever one is flagged.
                DataTable dt = (DataTable)ht["dtAssetCode"];
                sql = "";
                StringBuilder StrBudr = new StringBuilder();
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    StrBudr.Append("update tbl_assetdetails set ");
                    if (Conversion.C.Bool(ht["Barcode"]) && Conversion.C.Bool(ht["PhysicalNo"]))
                    {
                        StrBudr.Append("barcode ='" + SqlText(Conversion.C.Str(dt.Rows[i]["assetcode"])) + "', assetcode1 ='" + SqlText(Conversion.C.Str(dt.Rows[i]["assetcode"])) + "'");
                    }
                    else if (Conversion.C.Bool(ht["Barcode"]))
                    {
                        StrBudr.Append("barcode ='" + SqlText(Conversion.C.Str(dt.Rows[i]["assetcode"])) + "'");
                    }
                    else if (Conversion.C.Bool(ht["PhysicalNo"]))
                    {
                        StrBudr.Append("assetcode1 ='" + SqlText(Conversion.C.Str(dt.Rows[i]["assetcode"])) + "'");
                    }
                    StrBudr.Append(" where assetdetail_pid =" + Conversion.C.Int(dt.Rows[i]["assetdetail_pid"]) + " and company_fid=" + Users.CompanyId + ";");
                }

                // All row updates run in one batch, each limited to the current company, and the
                // single returned count decides the message.
                int isdone = dtr.UpdateDB(StrBudr.ToString(), out dtr.Err);
                if (isdone > 0)
                {
                    DisplayMessage.ShowMessage(1, "Asset code copied successfully..", dtr.Err);
                }
                else
                {
                    DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "U" + uni + dtr.Err);
                }
                return isdone;
            }
            return 0;
        }
        /// <summary>
        /// ids is a comma list placed as is inside each in (...) clause. Which tables are cleared
        /// is fixed, but TableName chooses the detail table and whether the reference check runs.
        /// </summary>
        public override int DeleteData(Object o)
        {
            string sql = "";
            uni = "0627";
            Hashtable ht = (Hashtable)o;

            string tab = Conversion.C.Str(ht["TableName"]);
            DataTable dt;
            // For the main detail table, any row in the nine transaction tables blocks the delete.
            // The union lists each label once, for example "Write-Off,Depreciation", and 0 is
            // returned.
            if (tab == "tbl_assetdetails")
            {
                sql = " select 'Write-Off' from tbl_assetwriteoffdetails where assetdetail_fid in (" + Conversion.C.Str(ht["ids"]) +
                    ") union select 'Asset-Sale' from tbl_assetsaledetails where assetdetail_fid in (" + Conversion.C.Str(ht["ids"]) +
                    ") union select 'Asset-Discard' from tbl_assetdiscarddetails where assetdetail_fid in (" + Conversion.C.Str(ht["ids"]) +
                    ") union select 'Asset-AMC' from tbl_assetamcdetails where assetdetail_fid in (" + Conversion.C.Str(ht["ids"]) +
                    ") union select 'Insurance' from tbl_assetinsurancedetails where assetdetail_fid in (" + Conversion.C.Str(ht["ids"]) +
                    ") union select 'Verification' from tbl_assetverificationdetail where assetdetail_fid in (" + Conversion.C.Str(ht["ids"]) +
                    ") union select 'Valuation' from tbl_assetmarketvaluationdetails where assetdetail_fid in (" + Conversion.C.Str(ht["ids"]) +
                    ") union select 'Voucher-Details' from tbl_assetvouchers where assetdetail_fid in (" + Conversion.C.Str(ht["ids"]) +
                    ") union select 'Depreciation' from tbl_assetdetailbalances where assetdetail_fid in (" + Conversion.C.Str(ht["ids"]) + ")";
                dt = dtr.ExecuteDataTable(sql,out dtr.Err);
                if (dt != null && dt.Rows.Count > 0)
                {
                    string refs = "";
                    for (int ctr = 0; ctr < dt.Rows.Count; ctr++)
                    {
                        refs = refs + Conversion.C.Str(dt.Rows[ctr][0]) + ",";
                    }
                    refs = refs.Trim(",".ToCharArray());
                    DisplayMessage.ShowMessage(2, "Cannot delete this asset. All references to this asset needs to be deleted before continuing.(" + refs + ")",dtr.Err);
                    return 0;
                }
            }
            uni = "0628+";
            // Child rows of every listed id are removed from the cost, rate, balance, transaction,
            // attachment, history (type 'C' only), EPCG, workflow ('Asset' only) and image tables,
            // then from the named table. All of this runs in one batch whose count decides the
            // message.
            sql = " delete from tbl_assetcost where assetdetail_fid in (" + Conversion.C.Str(ht["ids"]) +
                ");delete from tbl_retrospectivedata where assetdetail_fid in (" + Conversion.C.Str(ht["ids"]) +
                ");delete from tbl_assetrates where assetdetail_fid in (" + Conversion.C.Str(ht["ids"]) +
                ");delete from tbl_assetdetailbalances where assetdetail_fid in (" + Conversion.C.Str(ht["ids"]) +
                ");delete from tbl_assetwriteoffdetails where assetdetail_fid in (" + Conversion.C.Str(ht["ids"]) +
                ");delete from tbl_assetsaledetails where assetdetail_fid in (" + Conversion.C.Str(ht["ids"]) +
                ");delete from tbl_assetdiscarddetails where assetdetail_fid in (" + Conversion.C.Str(ht["ids"]) +
                ");delete from tbl_assetamcdetails where assetdetail_fid in (" + Conversion.C.Str(ht["ids"]) +
                ");delete from tbl_assetinsurancedetails where assetdetail_fid in (" + Conversion.C.Str(ht["ids"]) +
                ");delete from tbl_assetmarketvaluationdetails where assetdetail_fid in (" + Conversion.C.Str(ht["ids"]) +
                ");delete from tbl_assetvouchers where assetdetail_fid in (" + Conversion.C.Str(ht["ids"]) +
                ");delete from tbl_udfdetails where assetdetail_fid in (" + Conversion.C.Str(ht["ids"]) +
                ");delete from tbl_assetattachments where assetdetail_fid in (" + Conversion.C.Str(ht["ids"]) +
                ");delete from tbl_assetcostbreakup where assetdetail_fid in (" + Conversion.C.Str(ht["ids"]) +
                ");delete from tbl_assetdetailbalancesview where assetdetail_fid in (" + Conversion.C.Str(ht["ids"]) +
                ");delete from tbl_assethistory where type='C' and type_id in (" + Conversion.C.Str(ht["ids"]) +
                ");delete from tbl_assetimpairmentdetails where assetdetail_fid in (" + Conversion.C.Str(ht["ids"]) +
                ");delete from tbl_assetshiftdetails where assetdetail_fid in (" + Conversion.C.Str(ht["ids"]) +
                ");delete from tbl_assetverificationdetail where assetdetail_fid in (" + Conversion.C.Str(ht["ids"]) +
                ");delete from tbl_blockcalc where assetdetail_fid in (" + Conversion.C.Str(ht["ids"]) +
                ");delete from tbl_datewise where assetdetail_fid in (" + Conversion.C.Str(ht["ids"]) +
               ");delete from tbl_epcg where assetdetail_fid in (" + Conversion.C.Str(ht["ids"]) +
                ");delete from tbl_epcgexportdetails where assetdetail_fid in (" + Conversion.C.Str(ht["ids"]) +
                ");delete from tbl_entityworkflowstatus where entitytype='Asset' and entityid in (" + Conversion.C.Str(ht["ids"]) +
                ");delete from " + tab + " where assetdetail_pid in (" + Conversion.C.Str(ht["ids"]) +
                "); delete from tbl_assetimage where assetdetail_fid in (" + Conversion.C.Str(ht["ids"]) +
                ") and company_fid = " + Users.CompanyId + "; delete from tbl_assets where asset_pid in (select asset_fid from " + tab + " where assetdetail_pid in(" + Conversion.C.Str(ht["ids"]) + "))";
            int isdone = dtr.UpdateDB(sql, out dtr.Err);

            if (isdone > 0)
            {
                DisplayMessage.ShowMessage(1, "Asset was successfully deleted.",dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.",  "M" + Users.GPName + "D" + uni + dtr.Err);
            }
            return isdone;
        }
        /// <summary>
        /// Builds one query from either a '|'-separated string or a Hashtable with a Type key, and
        /// returns the resulting table. Input that matches no branch leaves sql empty.
        /// </summary>
        public override DataTable SelectData(Object o)
        {
            string sql = "";

            if (o is string)
            {
                string inp = Conversion.C.Str(o);
                string[] cvals = inp.Split('|');
                string assethistoryCondition = "";
                // "History|id" lists the type 'C' history of one detail in the company by change
                // date. Old and new asset type, ownership, inward type, sub-category and user ids
                // are turned into names.
                if (inp.Contains("History|"))
                {
                    sql = "SELECT Date_format(changedate,'%d-%m-%Y') as changedate " +
                                    ",(select assettypename from tbl_assettypes where assettype_pid=newassettype_fid)as newassettypename" +
                                    ",(select assettypename from tbl_assettypes where assettype_pid=oldassettype_fid)as oldassettypename" +
                                    ",(SELECT ownershiptypename FROM tbl_ownershiptype where ownershiptype_pid=newownershiptype_fid)as newownershiptypename" +
                                    ",(SELECT ownershiptypename FROM tbl_ownershiptype where ownershiptype_pid=oldownershiptype_fid)as oldownershiptypename" +
                                    ",(SELECT inwardtypename FROM tbl_inwardtypes where inwardtype_pid=newinwardtype_fid)as newinwardtypename" +
                                    ",(SELECT inwardtypename FROM tbl_inwardtypes where inwardtype_pid=oldinwardtype_fid)as oldinwardtypename" +
                                    ",(SELECT assetcategoryname FROM tbl_assetcategory WHERE assetcategory_pid=newsubcategory_fid)as newassetcategoryname" +
                                    ",(SELECT assetcategoryname FROM tbl_assetcategory WHERE assetcategory_pid=oldsubcategory_fid)as oldassetcategoryname" +
                                    ",(SELECT assetusername FROM tbl_assetusers WHERE assetuser_pid=newassetuser_fid)as newassetusername" +
                                    ", (SELECT assetusername FROM tbl_assetusers WHERE assetuser_pid=oldassetuser_fid)as oldassetusername " +
                                    "FROM tbl_assethistory  where type_id=" + cvals[1] + " and type = 'C' and company_fid='" + Users.CompanyId + "'  order by changedate";
                }
                else if (cvals[1] == "use")
                {
                    // This case expects the layout prefix|use|ids|flag|terms. An ids value of "0"
                    // means all assets; any other value is a comma list for an in clause.
                    string id = cvals[2];
                    if (id != "0")
                    {
                        id = " and assetdetail_pid in (" + cvals[2] + ")";
                    }
                    else
                    {
                        id = "";
                    }
                    uni = "0281";
                    // The cost column adds the book2 cost to type 'V' write-offs and subtracts
                    // type 'W' write-offs, counting the asset and the rows whose parentid is this
                    // asset. accdep, total depreciation and the last depreciated subperiod also
                    // come from book2.
                    sql = @"select asset_pid,assetdescription,assetdetail_pid,assetcode,assetcode1,barcode,assetdetaildescription,

                           coalesce((select sum(round(assetwriteoffvalue/1,2))*-1 from tbl_assetwriteoff inner join tbl_assetwriteoffdetails ON assetwriteoff_pid=assetwriteoff_fid where type='W' and (assetdetail_fid= assetdetail_pid or tbl_assetwriteoffdetails.assetdetail_fid in (select assetdetail_pid from tbl_assetdetails as  tblad  where parentid=tbl_assetdetails.assetdetail_pid))),0)
                            +
                           coalesce((select sum(round(assetwriteoffvalue/1,2)) from tbl_assetwriteoff inner join tbl_assetwriteoffdetails ON assetwriteoff_pid=assetwriteoff_fid where type='V' and (assetdetail_fid= assetdetail_pid or tbl_assetwriteoffdetails.assetdetail_fid in (select assetdetail_pid from tbl_assetdetails as  tblad  where parentid=tbl_assetdetails.assetdetail_pid))),0)
                            +
                           ifnull((select sum(cost) as pid from tbl_assetcost join tbl_Assetdetails as innertbl on assetdetail_fid=innertbl.assetdetail_pid where assetdetail_fid=tbl_assetdetails.assetdetail_pid and tbl_assetcost.book_fid='book2' group by if(ifnull(innertbl.parentid,0)>0,innertbl.parentid,innertbl.assetdetail_pid)),0) as cost,

                           (select sum(accdep) as pid from tbl_assetcost join tbl_Assetdetails as innertbl on assetdetail_fid=innertbl.assetdetail_pid where assetdetail_fid=tbl_assetdetails.assetdetail_pid and tbl_assetcost.book_fid='book2' group by if(ifnull(innertbl.parentid,0)>0,innertbl.parentid,innertbl.assetdetail_pid)) as accdep,

                           (select sum(round((coalesce(depreciation,0)+coalesce(depadj,0)+coalesce(depdouble,0)+coalesce(deptriple,0)+coalesce(depaddl,0))/1,2)) from tbl_assetdetailbalances as tblBal join tbl_Assetdetails as innertbl on tblBal.assetdetail_fid=innertbl.assetdetail_pid  where tblbal.book_fid='Book2' and tblBal.assetdetail_fid=tbl_assetdetails.assetdetail_pid group by if(ifnull(innertbl.parentid,0)>0,innertbl.parentid,innertbl.assetdetail_pid)) as TotalDepreciation,
                           (select max(subperiodto) from tbl_assetdetailbalances as tblBal inner join tbl_subperiods on subperiod_fid=subperiod_pid where tblbal.book_fid='Book2' and tblBal.assetdetail_fid=assetdetail_pid) as DepreciationUpto,assetcategoryname,
                            concat('ddlBlockName:',ifnull(block_fid,0),',','ddlAssetCat:',ifnull(assetcategory_fid,0),',','ddlLocation:',ifnull(location_fid,0),',','ddlCostCenter:',ifnull(costcenter_fid,0),',','ddlDepartment:',ifnull(department_fid,0),',','ddlCustodian:',ifnull(custodian_fid,0),',','ddlSub:',ifnull(subcategory_fid,0),',','ddlSubCatSetValue:',IFNULL(subcategory_fid, 0),'|',ifnull ((select assetcategoryname from  tbl_assetcategory where assetcategory_pid=subcategory_fid ),'') ,',','ddlAssetGroup:',ifnull(assetgroup_fid,0),',','ddlOUser:',IFNULL(assetuser_fid, 0),',','ddlAssetUser:',IFNULL(assetuser_fid, 0),'|',IFNULL((SELECT assetusername FROM tbl_assetusers WHERE assetuser_pid = assetuser_fid),''),',','ddlDMeasurement:',ifnull(measurementunit_fid,0),',','txtDExpiryDate:', ifnull(DATE_FORMAT(estimatedlifeexpirydate,'%d-%m-%Y'),'')) as masters from tbl_assets  join tbl_assetdetails on asset_pid=asset_fid  left join tbl_assetcost on tbl_assetcost.assetdetail_fid=assetdetail_pid and book_fid='book2' left join tbl_assetcategory on assetcategory_pid=assetcategory_fid where tbl_assets.company_fid='" + Users.CompanyId + "' and assetdetail_pid in (select assetdetail_pid from tbl_assetdetails,tbl_assets where asset_pid=asset_fid and location_fid in (" + Users.Locations + "))  and assettype_fid not in('dependent','other') " + id;
                    // When flag cvals[3] is true, each non-empty ';'-separated term in cvals[4]
                    // becomes a LIKE literal. It is matched against descriptions, codes, physical
                    // number, book2 cost and barcode.
                    bool excepty = Conversion.C.Bool(cvals[3]);
                    string astcategory = cvals[4];
                    string astcategoryCondition = "";
                    if (excepty)
                    {
                        string[] astcategoryitems = astcategory.Split(';');
                        for (int ctr = 0; ctr < astcategoryitems.GetLength(0); ctr++)
                        {
                            if (astcategoryitems[ctr] != "")
                            {
                                string term = Conversion.C.LikeLiteral(astcategoryitems[ctr]);
                                astcategoryCondition = astcategoryCondition + "  (tbl_assets.assetdescription like " + term + " or tbl_assetdetails.assetdetaildescription like " + term + " or tbl_assetdetails.assetcode like  " + term + " or tbl_assetdetails.assetcode1 like  " + term + " or tbl_assetcost.cost like  " + term + " or tbl_assetdetails.barcode like " + term + ") ";
                                // " or " is added only when a later non-empty term exists. "a;;b"
                                // gives two groups joined by one or, and a trailing ';' adds
                                // nothing.
                                if (Array.FindIndex(astcategoryitems, ctr + 1, s => s != "") >= 0)
                                {
                                    astcategoryCondition = astcategoryCondition + " or ";
                                }
                            }
                        }
                    }
                    if (astcategoryCondition != "")
                    {
                        sql = sql + " and (" + astcategoryCondition + ")";
                    }
                    // Sold or discarded assets are left out of this list, and the result is
                    // ordered by header description, then detail description.
                    sql = sql + " and assetdetail_pid not in (select assetdetail_fid from tbl_assetsaledetails where tbl_assets.company_fid='" + Users.CompanyId + "' union select assetdetail_fid from tbl_assetdiscarddetails where tbl_assets.company_fid='" + Users.CompanyId + "')";
                    sql = sql + " order by assetdescription,assetdetaildescription";
                }
            }
            else if (o is Hashtable)
            {
                Hashtable ht = (Hashtable)o;
                if (Conversion.C.Str(ht["Type"]) == "EPCGData")
                {
                    sql = "select * from tbl_epcg where assetdetail_fid=" + Conversion.C.Int(ht["ID"]);
                }
                else if (Conversion.C.Str(ht["Type"]) == "HistoryDetail")
                {
                    sql = "select * from tbl_assethistory where AssetHistory_pid=" + Conversion.C.Int(ht["ID"]);
                }
                else if (Conversion.C.Str(ht["Type"]) == "Assetsalesdiscard")
                {
                    // The ids pass through Conversion.C.StrDBSafe. union all keeps duplicates, so
                    // an asset both sold and discarded appears twice.
                    sql = "select assetdetail_fid from tbl_assetsaledetails  where  assetdetail_fid in (" + Conversion.C.StrDBSafe(ht["ids"]) + ") and company_fid=" + Users.CompanyId + @"
                            union all
                            select assetdetail_fid from tbl_assetdiscarddetails where  assetdetail_fid in (" + Conversion.C.StrDBSafe(ht["ids"]) + ") and company_fid=" + Users.CompanyId + "";
                }
                else if (Conversion.C.Str(ht["Type"]) == "AssetList")
                {
                    // With ProcessType "WIP", the join keeps only details of asset type 'wip'.
                    string condition = "";
                    if (Conversion.C.Str(ht["ProcessType"]) == "WIP")
                    {
                        condition = " and assettype_fid ='wip'";
                    }
                    uni = "0631";
                    // #FIELDS# is replaced at the end. With TotalRecords above 0, that number
                    // becomes actualrecords. Otherwise a first statement stores the distinct-count
                    // query in @ctr, so the count uses the same joins and filters as the page.
                    sql = sql + "select Distinct  #FIELDS# ";
                    string fields = (Conversion.C.Int(ht["TotalRecords"]) <= 0 ? "@ctr" : Conversion.C.Int(ht["TotalRecords"]) + "") + " as actualrecords," +
                            @"parentid,assetdetail_pid,concat(if(ifnull(parentid,0)=0,'',''),assetcode) as assetcode ,assetcode1,concat(if(ifnull(parentid,0)=0,'',''),assetdetaildescription) as assetdetaildescription,
                            purchasedate,usedate,estimatedlifeinyears as estimatedlife,estimatedlifeexpirydate as expirydate,cost,cenvat,accdep,quantity,blockname,assetcategoryname,locationname,
                            costcentername,custodianname,departmentname,subcategoryname,groupname,assetusername," +
                            @"  if(ifnull(assetimage_pid,0)=0,'No','YES') as images,
                            (select if(ifnull(defaultdeprate,0)=0,'No','Yes')
                            from tbl_assetrates t1 join tbl_periods t2 on period_pid=period_fid 
                            where assetdetail_fid=assetdetail_pid and t1.book_fid='book2' order by periodto desc limit 1) as DefaultDepreciation" +
                            //for attachment
                            @"
                            , (case when (SELECT count(*) FROM tbl_attachmentstore inner join tbl_assetattachments on attachment_pid = attachment_fid where assetdetail_fid= assetdetail_pid) = 0 then 'No' else 'Yes' end) as Attachment";
                    // Book3 and book4 cost, accumulated depreciation and use date come from scalar
                    // subqueries. A missing book row gives null.
                    fields = fields + @"

                            ,(select  cost from tbl_assetcost t1  where  t1.assetdetail_fid= assetdetail_pid and book_fid = 'book3') as book3cost
							,(select  accdep from tbl_assetcost t1 where  t1.assetdetail_fid= assetdetail_pid and book_fid = 'book3') as book3accdep
							,(select  usedate from tbl_assetcost t1 where  t1.assetdetail_fid= assetdetail_pid and book_fid = 'book3') as book3usedate
						    ,(select  cost from tbl_assetcost t1 where  t1.assetdetail_fid= assetdetail_pid and book_fid = 'book4') as book4cost
							,(select  accdep from tbl_assetcost t1 where  t1.assetdetail_fid= assetdetail_pid and book_fid = 'book4') as book4accdep
							,(select  usedate from tbl_assetcost t1 where  t1.assetdetail_fid= assetdetail_pid and book_fid = 'book4') as book4usedate";

                    // A Mode other than empty or "ALL" adds workflow columns and the join to
                    // tbl_entityworkflowstatus, which the MK_ and CK_ filters and the workflow
                    // sort depend on.
                    string mode = Conversion.C.Str(ht["Mode"]);
                    if (mode != "" && mode != "ALL")
                    {
                        fields += ",wfstatus,wfstatusdate,wfremarks,(select trim(concat(ifnull(fname,''),' ',ifnull(lname,''),' - ',ifnull(username,''))) from tbl_usermaster where user_id_pk=maker_user_fid ) as maker" +
                                        @",(select trim(concat(ifnull(fname,''),' ',ifnull(lname,''),' - ',ifnull(username,''))) from tbl_usermaster where user_id_pk=checker_user_fid )  as checker" +
                                        @" ,(select trim(concat(ifnull(fname,''),' ',ifnull(lname,''),' - ',ifnull(username,''))) from tbl_userMaster join tbl_entityworkflowstatus on user_id_pk = maker_user_fid  where wfstatus='submit' and entityid=assetdetail_pid limit 1 ) as AssetMaker" +
                                        @",(select wfstatus from tbl_entityworkflowstatus  where wfstatus='submit' and entityid=assetdetail_pid limit 1 ) as MakerAction" +
                                        @",(select wfstatusdate from tbl_entityworkflowstatus  where wfstatus='submit' and entityid=assetdetail_pid limit 1 ) as MakerActionDate" +
                                        @",(select trim(concat(ifnull(fname,''),' ',ifnull(lname,''),' - ',ifnull(username,''))) from tbl_userMaster join tbl_entityworkflowstatus on user_id_pk = checker_user_fid  where wfstatus<>'submit' and entityid=assetdetail_pid limit 1 ) as AssetChecker" +
                                        @",(select wfstatus from tbl_entityworkflowstatus  where wfstatus<>'submit' and entityid=assetdetail_pid limit 1 ) as CheckerAction" +
                                       @",(select wfstatusdate from tbl_entityworkflowstatus  where wfstatus<>'submit' and entityid=assetdetail_pid limit 1 ) as CheckerActionDate";
                    }

                    // TableName names the detail table to list. Book2 cost and master names come
                    // from left joins, so a missing master gives a null name. Sub-categories are
                    // categories with a non-zero parent.
                    sql = sql + "from tbl_assets join " + Conversion.C.Str(ht["TableName"]) + " on asset_pid=asset_fid " + condition + "" +
                            "left join tbl_assetcost on tbl_assetcost.assetdetail_fid=assetdetail_pid " +
                            "and book_fid='book2' left join tbl_block on block_pid=block_fid " +
                            "left join tbl_assetcategory on assetcategory_pid=assetcategory_fid " +
                            "left join  tbl_location on location_pid=location_fid  " +
                            "left join tbl_costcenter on costcenter_pid =costcenter_fid " +
                            "left join tbl_custodian on custodian_pid=custodian_fid " +
                            "left join tbl_department on department_pid=department_fid " +
                            "left join (select assetcategory_pid as subcategory_pid ,assetcategoryname as subcategoryname  from tbl_assetcategory where Company_fid=" + Users.CompanyId + " and ifnull(assetcategory_ParentId,0)<>0) as tblsubcat on tblsubcat.subcategory_pid=subcategory_fid " +
                            "left join tbl_assetgroup on assetgroup_pid=assetgroup_fid " +
                            "left join tbl_assetusers on assetuser_pid=assetuser_fid " +
                            "left join tbl_assetimage on tbl_assetimage.assetdetail_fid = assetdetail_pid";
                    if (mode != "" && mode != "ALL")
                    {
                        sql = sql + " left join tbl_entityworkflowstatus on wfstatus_pid=wfstatus_fid ";
                    }
                    // Only assets in the user's locations and the current company are listed.
                    // FilterIds is appended as is, so it has to begin with its own and or or.
                    sql = sql + " where location_fid in (" + Users.Locations + ") and tbl_assets.company_fid = " + Users.CompanyId;

                    if (Conversion.C.Str(ht["FilterIds"]) != "")
                        sql = sql + " " + Conversion.C.Str(ht["FilterIds"]);

                    string condition1 = "";
                    if (Conversion.C.Str(ht["Filter"]) != "")
                    {
                        // Filter terms go after like exactly as given, so each must already be a
                        // quoted SQL pattern. They are OR-joined like the "use" search and also
                        // match serial number, voucher number, and the parent's description or
                        // code.
                        string[] items = Conversion.C.Str(ht["Filter"]).Split(';');
                        for (int ctr = 0; ctr < items.GetLength(0); ctr++)
                        {
                            if (items[ctr] != "")
                            {
                                condition1 = condition1 + "(" + Conversion.C.Str(ht["TableName"]) + ".assetdetaildescription like " + items[ctr] + " or " + Conversion.C.Str(ht["TableName"]) + ".assetcode like  " + items[ctr] + " or " + Conversion.C.Str(ht["TableName"]) + ".serialno like  " + items[ctr] + " or tbl_assetcost.cost like  " + items[ctr] + " or assetdetail_pid in(select assetdetail_fid from tbl_assetvouchers where voucherno like " + items[ctr] + ") or " +
                                    "parentid in(select assetdetail_pid from tbl_assetdetails where assetdetaildescription like " + items[ctr] + " or assetcode like " + items[ctr] + "))";
                                if (Array.FindIndex(items, ctr + 1, s => s != "") >= 0)
                                {
                                    condition1 = condition1 + " or ";
                                }
                            }
                        }
                    }
                    if (condition1 != "")
                    {
                        sql = sql + " and (" + condition1 + ")";
                    }
                    if (ht["filtercondition"] != "")
                    {
                        condition1 = " and (" + ht["filtercondition"] + ")";
                    }
                    if (ht["filtercondition"] != "")
                    {
                        sql = sql + " and (" + ht["filtercondition"] + ")";
                    }

                    if (Conversion.C.Bool(ht["excludesale"]))
                    {
                        sql = sql + " and assetdetail_pid not in (select assetdetail_fid from tbl_assetsaledetails where  tbl_assetsaledetails.company_fid = '" + Users.CompanyId + "')";
                    }
                    if (Conversion.C.Bool(ht["exclusediscard"]))
                    {
                        sql = sql + " and assetdetail_pid not in (select assetdetail_fid from tbl_assetdiscarddetails where  tbl_assetdiscarddetails.company_fid = '" + Users.CompanyId + "')";
                    }


                    // MK_ modes show the current user's own entries with the given status. CK_NEW
                    // shows submitted rows assigned to this checker or to no checker, and the
                    // other CK_ modes show only rows this user checked.
                    if (mode == "MK_NEW")
                        sql = sql + " and wfstatus='SUBMIT' and maker_user_fid=" + Users.UserId;
                    else if (mode == "MK_REJ")
                        sql = sql + " and wfstatus='REJECT' and maker_user_fid=" + Users.UserId;
                    else if (mode == "MK_ACC")
                        sql = sql + " and wfstatus='ACCEPT' and maker_user_fid=" + Users.UserId;
                    else if (mode == "CK_NEW")
                        sql = sql + " and wfstatus='SUBMIT' and (checker_user_fid=" + Users.UserId + " or ifnull(checker_user_fid,0)=0)";
                    else if (mode == "CK_REJ")
                        sql = sql + " and wfstatus='REJECT' and checker_user_fid=" + Users.UserId;
                    else if (mode == "CK_ACC")
                        sql = sql + " and wfstatus='ACCEPT' and checker_user_fid=" + Users.UserId;

                    if (Conversion.C.Int(ht["TotalRecords"]) > 0)
                        sql = sql.Replace("#FIELDS#", fields);
                    else
                        sql = "set @ctr=(" + sql.Replace("#FIELDS#", " count(assetdetail_pid)") + ");" + sql.Replace("#FIELDS#", fields);

                    // The default sort keeps children beside their parent by ordering on the
                    // parent id (or own id for a parent), then the id. Detail 7 with children 9
                    // and 12 lists as 7, 9, 12, and workflow modes put the latest status date
                    // first.
                    if (!Conversion.C.IsEmpty(ht["SortOrder"]))
                        sql = sql + " order by " + Conversion.C.Str(ht["SortOrder"]);
                    else if (mode != "" && mode != "ALL")
                    {
                        sql = sql + " order by wfstatusdate desc,if(ifnull(parentid,0)=0,assetdetail_pid,parentid), assetdetail_pid ";
                    }
                    else
                        sql = sql + " order by if(ifnull(parentid,0)=0,assetdetail_pid,parentid), assetdetail_pid ";
                    // Paging skips PageIndex × PageSize rows, so page 2 with size 50 gives limit
                    // 100,50. The presence of an islimit key, whatever its value, turns paging
                    // off.
                    if (!ht.ContainsKey("islimit"))
                    {
                        sql = sql + " limit " + Conversion.C.Int(ht["PageIndex"]) * Conversion.C.Int(ht["PageSize"]) + "," + Conversion.C.Int(ht["PageSize"]);
                    }
                }
                else if (Conversion.C.Str(ht["Type"]) == "AssetItem")
                {
                    // Returns every column of one detail and its header, plus the parent's code
                    // and description and the book2 cost values. The flags isdiscardsale,
                    // isdiscardsale2 and isdiscardsale3 are 1 when the asset is sold, discarded or
                    // already has balances in book2, book3 or book4 in that order.
                    int AssetId = Conversion.C.Int(ht["ID"]);
                    string tablename = Conversion.C.Str(ht["TableName"]);
                    sql = "select *, (select concat(tblinner.assetcode,' : ',tblinner.assetdetaildescription) from " + tablename + " as tblinner where tblinner.assetdetail_pid=" + tablename + ".parentid) as parentname, (select cost from tbl_assetcost where book_fid='book2' and assetdetail_fid=" + AssetId + " limit 1) as astcost, (select currency_fid from tbl_assetcost where book_fid='book2' and assetdetail_fid=" + AssetId + " limit 1) as currencyid, (select astvalue from tbl_assetcost where book_fid='book2' and assetdetail_fid=" + AssetId + " limit 1) as astvalue, (select astexrate from tbl_assetcost where book_fid='book2' and assetdetail_fid=" + AssetId + " limit 1) as astexrate, (select usedate from tbl_assetcost where book_fid='book2' and assetdetail_fid=" + AssetId + " limit 1) as usedate, " +
                              "(select case when(count(*) =0) then 0 else 1 end from " +
                              " (select assetdetail_fid " +
                              " from tbl_assetsaledetails where assetdetail_fid=" +
                              AssetId + " union " +
                              " select assetdetail_fid " +
                              " from tbl_assetdiscarddetails where assetdetail_fid=" +
                              AssetId +
                              "  union " +
                              " select assetdetail_fid " +
                              " from tbl_assetdetailbalances where book_fid='book2' and assetdetail_fid=" +
                              "    " + AssetId + "" +
                              ")  as tbl_saledis ) as isdiscardsale ";
                    sql = sql + ",(select case when(count(*) =0) then 0 else 1 end from " +
                              " (select assetdetail_fid " +
                              " from tbl_assetsaledetails where assetdetail_fid=" +
                              AssetId + " union " +
                              " select assetdetail_fid " +
                              " from tbl_assetdiscarddetails where assetdetail_fid=" +
                              AssetId +
                              "  union " +
                              " select assetdetail_fid " +
                              " from tbl_assetdetailbalances where book_fid='book3' and assetdetail_fid=" +
                              "    " + AssetId + "" +
                              ")  as tbl_saledis ) as isdiscardsale2";
                    sql = sql + ",(select case when(count(*) =0) then 0 else 1 end from " +
                              " (select assetdetail_fid " +
                              " from tbl_assetsaledetails where assetdetail_fid=" +
                              AssetId + " union " +
                              " select assetdetail_fid " +
                              " from tbl_assetdiscarddetails where assetdetail_fid=" +
                              AssetId +
                              "  union " +
                              " select assetdetail_fid " +
                              " from tbl_assetdetailbalances where book_fid='book4' and assetdetail_fid=" +
                              "    " + AssetId + "" +
                              ")  as tbl_saledis ) as isdiscardsale3";
                    // With workflow enabled, maker and checker names come from the joined workflow
                    // row.
                    if (Users.EnableWorkFlow)
                        sql = sql + " ,(select trim(concat(ifnull(fname,''),' ',ifnull(lname,''),' - ',ifnull(username,''))) from tbl_usermaster where user_id_pk=maker_user_fid ) as maker ";
                    if (Users.EnableWorkFlow)
                        sql = sql + " ,(select trim(concat(ifnull(fname,''),' ',ifnull(lname,''),' - ',ifnull(username,''))) from tbl_usermaster where user_id_pk=checker_user_fid ) as checker ";
                    sql = sql + " from tbl_assets " +
                                "join " + tablename + " on asset_pid=asset_fid join tbl_company on company_pid=tbl_assets.company_fid ";

                    if (Users.EnableWorkFlow)
                        sql = sql + " left join tbl_entityworkflowstatus on wfstatus_pid=wfstatus_fid ";

                    sql = sql + "where assetdetail_pid=" + AssetId;
                }
                else if (Conversion.C.Str(ht["Type"]) == "DatePresent")
                {
                    // DatePresent reads CompIds as a single number and returns that detail's
                    // history rows changed on or after Cdate.
                    sql = "select * from tbl_assethistory where type_id=" + Conversion.C.Int(ht["CompIds"]) + " and changedate>='" + Conversion.C.Date(Conversion.C.FormatDate(ht["Cdate"])).ToString("yyyy-MM-dd") + "' and company_fid =" + Users.CompanyId;
                }
                else if (Conversion.C.Str(ht["Type"]) == "AssetHistoryItemDetail")
                {
                    sql = "select * from tbl_assethistory where assethistory_pid=" + Conversion.C.Int(ht["AssetHistoryPID"]) + " and company_fid =" + Users.CompanyId;
                }
                else if (Conversion.C.Str(ht["Type"]) == "SelectAssetcode")
                {
                    // A Condition of "0" lists all company assets, and any other value is an id
                    // list in which empty becomes "0". Barcode and PhysicalNo keep only rows whose
                    // barcode or assetcode1 is still empty.
                    if (Conversion.C.Str(ht["Condition"]) != "0")
                    {
                        sql = " select assetdetail_pid,assetcode from tbl_assetdetails inner join tbl_assets on asset_pid = asset_fid left join tbl_assetcost on tbl_assetcost.assetdetail_fid=assetdetail_pid and book_fid='book2' where tbl_assetdetails.company_fid=" + Users.CompanyId + " and assetdetail_pid in (" + (Conversion.C.IsEmpty(Conversion.C.Str(ht["Condition"])) ? "0" : Conversion.C.Str(ht["Condition"])) + ")";
                        if (Conversion.C.Bool(ht["Barcode"]))
                        {
                            sql = sql + " and tbl_assetdetails.barcode=''";
                        }
                        if (Conversion.C.Bool(ht["PhysicalNo"]))
                        {
                            sql = sql + " and tbl_assetdetails.assetcode1=''";
                        }
                    }
                    else
                    {
                        sql = " select assetdetail_pid,assetcode from tbl_assetdetails where tbl_assetdetails.company_fid=" + Users.CompanyId;
                        if (Conversion.C.Bool(ht["Barcode"]))
                        {
                            sql = sql + " and tbl_assetdetails.barcode=''";
                        }
                        if (Conversion.C.Bool(ht["PhysicalNo"]))
                        {
                            sql = sql + " and tbl_assetdetails.assetcode1=''";
                        }
                    }
                
                }
            }
            // Every branch ends in this one call, and the table it returns is passed straight to
            // the caller.
            return dtr.ExecuteDataTable(sql,out dtr.Err);
        }
        public override object SelectObject(Object o)
        {
            // Returns the book2 cost of the given detail as a raw scalar. Only AssetDetial_Pid is
            // read from the field object.
            FieldNames.AssetDetails asd = (FieldNames.AssetDetails)o;
            return dtr.GetExecuteScalar("select cost from tbl_assetcost where book_fid='book2' and assetdetail_fid=" + asd.AssetDetial_Pid,out dtr.Err);
        }
    }

}
