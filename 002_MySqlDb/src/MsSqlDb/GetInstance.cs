/*
 * Creates data-access objects by name for whichever database engine the application is set to, and
 * defines one of those classes, Support, which passes command text through to a data tier.
 * GetClass reads AppManager.DatabaseEngine on every call and picks the MySqlDb or MsSqlDb
 * namespace. It then returns a new instance of the class whose name matches exactly, or null. The
 * result is typed dynamic, so callers' member calls on it are bound at run time. Support
 * implements FamsData's SelectData and UpdateData by turning the argument into a string, handing
 * it to its own MSDataTier, and returning the tier's error value through the out parameter.
 */
using System;
using FAMS;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.Odbc;

using System.Data.Sql;
using System.Data;

/// <summary>
/// GetInstance holds no state, and its one static method is the only place that chooses between
/// engines. A class added to either namespace can only be reached through GetClass once a matching
/// name test is added here.
/// </summary>
public class GetInstance
{
    /// <summary>
    /// classname is compared with ==, which is ordinal and case-sensitive, so "mstbooks" does not
    /// match "MstBooks" and yields null. A null classname matches nothing and also yields null.
    /// Each call builds a new object and nothing is cached, so state set on one returned instance
    /// is not seen by the next call. Because the return type is dynamic, a member missing on the
    /// returned class fails at run time rather than at compile time.
    /// </summary>
    public static dynamic GetClass(string classname)
    {
        // The engine setting is read on every call. If AppManager.DatabaseEngine changes while the
        // program runs, later calls return the other namespace's classes, while instances made
        // earlier keep their own. If the setting is null, the ToLower call throws
        // NullReferenceException before any name is checked.
        string provider = AppManager.DatabaseEngine;
        // Only the engine comparison ignores case, so "MySQL", "MYSQL" and "mysql" all select this
        // branch. Any other value, including an empty string, skips both branches and reaches the
        // final return null.
        if (provider.ToLower()=="mysql")
        {
            // Tests run top to bottom and the first match returns, so when a name appears more
            // than once in a chain, its first entry alone decides the result. Worked example: with
            // engine "MySql" and classname "MstBooks", the first three tests fail, the fourth
            // matches, and a new MySqlDb.MstBooks is returned.
            if (classname == "AssetCostRates") { return new MySqlDb .AssetCostRates(); }
            else if (classname == "MstAssetTypes") { return new MySqlDb.MstAssetTypes(); }
            else if (classname == "MstAssetUsers") { return new MySqlDb.MstAssetUsers(); }
            else if (classname == "MstBooks") { return new MySqlDb.MstBooks(); }
            else if (classname == "MstCostCenter") { return new MySqlDb.MstCostCenter(); }
            else if (classname == "MstCustodian") { return new MySqlDb.MstCustodian(); }
            else if (classname == "MstDepartment") { return new MySqlDb.MstDepartment(); }
            else if (classname == "MstDepreciationMethods") { return new MySqlDb.MstDepreciationMethods(); }
            else if (classname == "MstHeadBlock") { return new MySqlDb.MstHeadBlock(); }
            else if (classname == "MstInsuranceAuthority") { return new MySqlDb.MstInsuranceAuthority(); }
            else if (classname == "MstInwardTypes") { return new MySqlDb.MstInwardTypes(); }
            else if (classname == "MstLocation") { return new MySqlDb.MstLocation(); }
            else if (classname == "MstAssetCategory") { return new MySqlDb.MstAssetCategory(); }
            else if (classname == "MstManufacturer") { return new MySqlDb.MstManufacturer(); }
            else if (classname == "MstMeasurementUnit") { return new MySqlDb.MstMeasurementUnit(); }
            else if (classname == "MstOwnershipType") { return new MySqlDb.MstOwnershipType(); }
            else if (classname == "MstParty") { return new MySqlDb.MstParty(); }
            else if (classname == "MstPeriods") { return new MySqlDb.MstPeriods(); }
            else if (classname == "MstServiceProvider") { return new MySqlDb.MstServiceProvider(); }
            else if (classname == "MstAssetVoucherVendor") { return new MySqlDb.MstAssetVoucherVendor(); }
            else if (classname == "MstAsset") { return new MySqlDb.MstAsset(); }
            else if (classname == "MstAssetVoucher") { return new MySqlDb.MstAssetVoucher(); }
            else if (classname == "MstAssetDetails") { return new MySqlDb.MstAssetDetails(); }
            else if (classname == "ViewAssetData") { return new MySqlDb.ViewAssetData(); }
            else if (classname == "MstAssetUdf") { return new MySqlDb.MstAssetUdf(); }
            else if (classname == "AssetAmcDetails") { return new MySqlDb.AssetAmcDetails(); }
            else if (classname == "AssetWriteOff") { return new MySqlDb.AssetWriteOff(); }
            else if (classname == "AssetWriteOffDetails") { return new MySqlDb.AssetWriteOffDetails(); }
            else if (classname == "AssetSale") { return new MySqlDb.AssetSale(); }
            else if (classname == "AssetSplit") { return new MySqlDb.AssetSplit(); }            
            else if (classname == "AssetSaleDetails") { return new MySqlDb.AssetSaleDetails(); }
            else if (classname == "AssetInsurance") { return new MySqlDb.AssetInsurance(); }
            else if (classname == "AssetInsuranceDetails") { return new MySqlDb.AssetInsuranceDetails(); }
            else if (classname == "AssetMarketValuation") { return new MySqlDb.AssetMarketValuation(); }
            else if (classname == "AssetMarketValuationDetails") { return new MySqlDb.AssetMarketValuationDetails(); }
            else if (classname == "MstAsset") { return new MySqlDb.MstAsset(); }
            else if (classname == "MstAssetVoucher") { return new MySqlDb.MstAssetVoucher(); }
            else if (classname == "MstAssetDetails") { return new MySqlDb.MstAssetDetails(); }
            else if (classname == "AssetCostRates") { return new MySqlDb.AssetCostRates(); }
            else if (classname == "AssetRelocation") { return new MySqlDb.AssetRelocation(); }
            else if (classname == "AssetDiscard") { return new MySqlDb.AssetDiscard(); }
            else if (classname == "AssetDiscardDetails") { return new MySqlDb.AssetDiscardDetails(); }
            else if (classname == "AssetVerification") { return new MySqlDb.AssetVerification(); }
            else if (classname == "AssetVerificationDetails") { return new MySqlDb.AssetVerificationDetails(); }
            else if (classname == "AssetRelocationDetails") { return new MySqlDb.AssetRelocationDetails(); }
            else if (classname == "MstAssetAmc") { return new MySqlDb.MstAssetAmc(); }
            else if (classname == "LoadDdl") { return new MySqlDb.LoadDdl(); }
            else if (classname == "Block") { return new MySqlDb.Block(); }
            else if (classname == "BlockDetails") { return new MySqlDb.BlockDetails(); }
            else if (classname == "Tree") { return new MySqlDb.Tree(); }
            else if (classname == "MstAssetCategoryDetails") { return new MySqlDb.MstAssetCategoryDetails(); }
            else if (classname == "OpeningBalances") { return new MySqlDb.OpeningBalances(); }
            else if (classname == "Company") { return new MySqlDb.Company(); }
            else if (classname == "Depreciation") { return new MySqlDb.Depreciation(); }
            else if (classname == "Rights") { return new MySqlDb.Rights(); }
            else if (classname == "AssetFilter") { return new MySqlDb.AssetFilter(); }
            else if (classname == "Reports") { return new MySqlDb.Reports(); }
            else if (classname == "AssetCode") { return new MySqlDb.AssetCode(); }
            else if (classname == "Reminders") { return new MySqlDb.Reminders(); }
            else if (classname == "ChangePwd") { return new MySqlDb.ChangePwd(); }
            else if (classname == "AssetShiftDetails") { return new MySqlDb.AssetShiftDetails(); }
            else if (classname == "Pages") { return new MySqlDb.Pages(); }
            else if (classname == "TrackChanges") { return new MySqlDb.TrackChanges(); }
            else if (classname == "ViewUser") { return new MySqlDb.ViewUser(); }
            else if (classname == "RatesHistory") { return new MySqlDb.RatesHistory(); }
            else if (classname == "MstUdfmaster") { return new MySqlDb.MstUdfmaster(); }
            else if (classname == "Udfdetails") { return new MySqlDb.Udfdetails(); }
            else if (classname == "Support") { return new MySqlDb.Support(); }
            else if (classname == "ProfitLoss") { return new MySqlDb.ProfitLoss(); }
            else if (classname == "Login") { return new MySqlDb.Login(); }
            else if (classname == "AddImages") { return new MySqlDb.AddImages(); }
            else if (classname == "Version") { return new MySqlDb.Version(); }
            else if (classname == "EditDepreciation") { return new MySqlDb.EditDepreciation(); }
            else if (classname == "AssetCostBreakup") { return new MySqlDb.AssetCostBreakup() ; }
            else if (classname == "MstHeadCategory") { return new MySqlDb.MstHeadCategory(); }
            else if (classname == "Repair") { return new MySqlDb.Repair(); }
            else if (classname == "AssetAttachments") { return new MySqlDb.AssetAttachments(); }
            else if (classname == "AssetAttachmentsStore") { return new MySqlDb.AssetAttachmentsStore() ; }
            else if (classname == "MstSubPeriods") { return new MySqlDb.MstSubPeriods(); }
            else if (classname == "AssetBarcodes") { return new MySqlDb.AssetBarcodes(); }
            else if (classname == "AssetImportDetailData") { return new MySqlDb.AssetImportDetailData(); }
            else if (classname == "DepAsOn") { return new MySqlDb.DepAsOn(); }
            else if (classname == "RetroChange") { return new MySqlDb.RetroChange(); }
            else if (classname == "ReportWriter") { return new MySqlDb.ReportWriter(); }
            else if (classname == "Impairment") { return new MySqlDb.Impairment(); }
            else if (classname =="ClosingBalance") { return new MySqlDb.ClosingBalance(); }
            else if (classname=="EPCG") { return new MySqlDb.EPCG(); }
            else if (classname=="MstAssetGroup") { return new MySqlDb.MstAssetGroup(); }
            else if (classname=="MstActiveDirectory") { return new MySqlDb.MstActiveDirectory(); }
            else if (classname=="MstEmailConfig") { return new MySqlDb.MstEmailConfig(); }
            else if (classname=="LetterDesigner") { return new MySqlDb.LetterDesigner(); }
            else if (classname == "ExpiredAssets") { return new MySqlDb.ExpiredAssets(); }
            else if (classname =="GetReport") { return new MySqlDb.GetReport(); }
            else if (classname== "MstCategoryNature") { return new MySqlDb.MstCategoryNature(); }
            else if (classname== "Asset_Sync" ) { return new MySqlDb.Asset_Sync(); }
            else if (classname == "MstCurrency") { return new MySqlDb.MstCurrency(); }
        }
        else if (provider.ToLower()=="mssql")
        {
            // The mssql branch recognises fewer names than the mysql branch. Names listed only
            // above, for example "AssetCostRates", "AssetCostBreakup" or "MstSubPeriods", fall
            // through to null under this engine. Code that runs on both engines must therefore
            // handle a null result for those names.
            if (classname == "MstAssetTypes") { return new MsSqlDb.MstAssetTypes(); }
            else if (classname == "MstAssetUsers") { return new MsSqlDb.MstAssetUsers(); }
            else if (classname == "MstBooks") { return new MsSqlDb.MstBooks(); }
            else if (classname == "MstCostCenter") { return new MsSqlDb.MstCostCenter(); }
            else if (classname == "MstCustodian") { return new MsSqlDb.MstCustodian(); }
            else if (classname == "MstDepartment") { return new MsSqlDb.MstDepartment(); }
            else if (classname == "MstDepreciationMethods") { return new MsSqlDb.MstDepreciationMethods(); }
            else if (classname == "MstHeadBlock") { return new MsSqlDb.MstHeadBlock(); }
            else if (classname == "MstInsuranceAuthority") { return new MsSqlDb.MstInsuranceAuthority(); }
            else if (classname == "MstInwardTypes") { return new MsSqlDb.MstInwardTypes(); }
            else if (classname == "MstLocation") { return new MsSqlDb.MstLocation(); }
            else if (classname == "MstAssetCategory") { return new MsSqlDb.MstAssetCategory(); }
            else if (classname == "MstManufacturer") { return new MsSqlDb.MstManufacturer(); }
            else if (classname == "MstMeasurementUnit") { return new MsSqlDb.MstMeasurementUnit(); }
            else if (classname == "MstOwnershipType") { return new MsSqlDb.MstOwnershipType(); }
            else if (classname == "MstParty") { return new MsSqlDb.MstParty(); }
            else if (classname == "MstPeriods") { return new MsSqlDb.MstPeriods(); }
            else if (classname == "MstServiceProvider") { return new MsSqlDb.MstServiceProvider(); }
            else if (classname == "MstAssetVoucherVendor") { return new MsSqlDb.MstAssetVoucherVendor(); }
            else if (classname == "MstAsset") { return new MsSqlDb.MstAsset(); }
            else if (classname == "MstAssetVoucher") { return new MsSqlDb.MstAssetVoucher(); }
            else if (classname == "MstAssetDetails") { return new MsSqlDb.MstAssetDetails(); }
            else if (classname == "ViewAssetData") { return new MsSqlDb.ViewAssetData(); }
            else if (classname == "MstAssetUdf") { return new MsSqlDb.MstAssetUdf(); }
            else if (classname == "AssetAmcDetails") { return new MsSqlDb.AssetAmcDetails(); }
            else if (classname == "AssetWriteOff") { return new MsSqlDb.AssetWriteOff(); }
            else if (classname == "AssetWriteOffDetails") { return new MsSqlDb.AssetWriteOffDetails(); }
            else if (classname == "AssetSale") { return new MsSqlDb.AssetSale(); }
            else if (classname == "AssetSplit") { return new MsSqlDb.AssetSplit(); }
            else if (classname == "AssetSaleDetails") { return new MsSqlDb.AssetSaleDetails(); }
            else if (classname == "AssetInsurance") { return new MsSqlDb.AssetInsurance(); }
            else if (classname == "AssetInsuranceDetails") { return new MsSqlDb.AssetInsuranceDetails(); }
            else if (classname == "AssetMarketValuation") { return new MsSqlDb.AssetMarketValuation(); }
            else if (classname == "AssetMarketValuationDetails") { return new MsSqlDb.AssetMarketValuationDetails(); }
            else if (classname == "MstAsset") { return new MsSqlDb.MstAsset(); }
            else if (classname == "MstAssetVoucher") { return new MsSqlDb.MstAssetVoucher(); }
            else if (classname == "MstAssetDetails") { return new MsSqlDb.MstAssetDetails(); }
            else if (classname == "AssetRelocation") { return new MsSqlDb.AssetRelocation(); }
            else if (classname == "AssetDiscard") { return new MsSqlDb.AssetDiscard(); }
            else if (classname == "AssetDiscardDetails") { return new MsSqlDb.AssetDiscardDetails(); }
            else if (classname == "AssetVerification") { return new MsSqlDb.AssetVerification(); }
            else if (classname == "AssetVerificationDetails") { return new MsSqlDb.AssetVerificationDetails(); }
            else if (classname == "AssetRelocationDetails") { return new MsSqlDb.AssetRelocationDetails(); }
            else if (classname == "MstAssetAmc") { return new MsSqlDb.MstAssetAmc(); }
            else if (classname == "LoadDdl") { return new MsSqlDb.LoadDdl(); }
            else if (classname == "Block") { return new MsSqlDb.Block(); }
            else if (classname == "BlockDetails") { return new MsSqlDb.BlockDetails(); }
            else if (classname == "Tree") { return new MsSqlDb.Tree(); }
            else if (classname == "MstAssetCategoryDetails") { return new MsSqlDb.MstAssetCategoryDetails(); }
            else if (classname == "OpeningBalances") { return new MsSqlDb.OpeningBalances(); }
            else if (classname == "Company") { return new MsSqlDb.Company(); }
            else if (classname == "Depreciation") { return new MsSqlDb.Depreciation(); }
            else if (classname == "Rights") { return new MsSqlDb.Rights(); }
            else if (classname == "AssetFilter") { return new MsSqlDb.AssetFilter(); }
            else if (classname == "Reports") { return new MsSqlDb.Reports(); }
            else if (classname == "AssetCode") { return new MsSqlDb.AssetCode(); }
            else if (classname == "Reminders") { return new MsSqlDb.Reminders(); }
            else if (classname == "ChangePwd") { return new MsSqlDb.ChangePwd(); }
            else if (classname == "AssetShiftDetails") { return new MsSqlDb.AssetShiftDetails(); }
            else if (classname == "Pages") { return new MsSqlDb.Pages(); }
            else if (classname == "TrackChanges") { return new MsSqlDb.TrackChanges(); }
            else if (classname == "ViewUser") { return new MsSqlDb.ViewUser(); }
            else if (classname == "RatesHistory") { return new MsSqlDb.RatesHistory(); }
            else if (classname == "MstUdfmaster") { return new MsSqlDb.MstUdfmaster(); }
            else if (classname == "Udfdetails") { return new MsSqlDb.Udfdetails(); }
            else if (classname == "Support") { return new MsSqlDb.Support(); }
            else if (classname == "ProfitLoss") { return new MsSqlDb.ProfitLoss(); }
            else if (classname == "Login") { return new MsSqlDb.Login(); }
            else if (classname == "AddImages") { return new MsSqlDb.AddImages(); }
            else if (classname == "Version") { return new MsSqlDb.Version(); }
            else if (classname == "EditDepreciation") { return new MsSqlDb.EditDepreciation(); }
            else if (classname == "Repair") { return new MsSqlDb.Repair(); }
            else if (classname == "MstCurrency") { return new MsSqlDb.MstCurrency(); }
        }
        // Reached when the engine is neither mysql nor mssql, or when no name test in the chosen
        // branch matched. A caller that then calls a member on this dynamic null gets a runtime
        // binder exception at that call, not here.
        return null;
    }
}

namespace MsSqlDb
{
    /// <summary>
    /// Support is what GetClass returns for "Support" under the mssql engine. It overrides
    /// FamsData's SelectData and UpdateData and forwards the argument's string form to the data
    /// tier. The text is passed exactly as the caller built it, with no changes made in this class.
    /// </summary>
    public class Support : FamsData
    {
        DataTable dt;      
        /// <summary>
        /// Each Support instance creates its own MSDataTier when it is constructed, and both
        /// overrides use it. Because GetClass returns a new Support on every call, tiers are not
        /// shared between those instances. The tier's Err field also serves as the out target for
        /// both calls.
        /// </summary>
        DAL.MSDataTier dtr = new DAL.MSDataTier();
        string uni = "";

        /// <summary>
        /// SelectData returns the DataTable from ExecuteDataTable and reports the tier's error
        /// value through result. o must not be null, since o.ToString() is called on it; a null
        /// argument throws NullReferenceException before the tier is reached. Any object is
        /// accepted and its ToString output is what is sent; for a string argument that is the
        /// string itself.
        /// </summary>
        public override DataTable SelectData(object o, out dynamic result)
        {
            // The out argument is the tier's own Err field, so the call writes its error value
            // straight into dtr.Err. That value stays there until the next call on this instance
            // overwrites it.
            DataTable dtr1 = dtr.ExecuteDataTable(o.ToString(), out dtr.Err);
            // result is copied from dtr.Err after the call, so the caller sees the error value the
            // tier stored. The returned table is passed through with no check, so result is the
            // only place this method reports a failure.
            result = dtr.Err;
            return dtr1;
        }

        /// <summary>
        /// UpdateData follows the same steps as SelectData but calls UpdateDB, returning its int
        /// and the tier's error value through result. The same rule applies: o must not be null,
        /// because ToString is called on it first.
        /// </summary>
        public override int UpdateData(object o, out dynamic result)
        {
            // As in SelectData, the tier's Err field is the out target, so the error value from
            // UpdateDB is stored on the shared tier before it is copied out.
            int row = dtr.UpdateDB(o.ToString(), out dtr.Err);
            // result is read from the tier's Err field after the call, so it reflects this update
            // and not an earlier select made on the same instance.
            result = dtr.Err;
            // The int from UpdateDB is returned unchanged and this method adds no check on it. The
            // caller must read it together with result to judge whether the command succeeded.
            return row;
        }
    }
}
