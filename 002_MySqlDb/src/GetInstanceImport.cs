using System;
using System.Web.UI.WebControls;
using System.Data;

/// <summary>
/// Maps a class name to an import class instance. This only happens when the configured database
/// engine is MySQL.
/// </summary>
public class GetInstanceImport
{
    public GetInstanceImport()
    {
    }

    /// <summary>
    /// Takes input as a string and is used to create an instance of a class.
    /// </summary>
    /// <param name="classname">string value that is the name of the class to be instantiated</param>
    /// <returns>An instance of the class</returns>
    public static object GetClass(string classname)
    {

        // A null engine setting throws at ToLower rather than returning null.
        string s = AppManager.DatabaseEngine;

        // The engine name is compared case-insensitively, but class names below are matched
        // exactly and case-sensitively.
        if (s.ToLower() == "mysql")
        {
            //---------------------- Checking Validations for AssetByUsingTemplate Import ---------------------------------
            if (classname == "CheckValidation") { return new AssetImportMysqlDb.CheckValidation(); }
            else if (classname == "Masters") { return new AssetImportMysqlDb.Masters(); }
            else if (classname == "LoadDdl") { return new AssetImportMysqlDb.LoadDdl(); }

            //---------------------- Checking Validations for AssetByUsingCustomizeImport ---------------------------------
            else if (classname == "AssetCode") { return new AssetImportMysqlDb.AssetCode(); }
            else if (classname == "AssetCodeImport") { return new AssetImportMysqlDb.AssetCode(); }
            else if (classname == "Asset") { return new AssetImportMysqlDb.Asset(); }

        }
        // Unknown names and any engine other than MySQL give null, so callers must check the
        // result.
        return null;
    }

    /// <summary>
    /// Takes input as a string and a datatable, and is used to create an instance of a class
    /// </summary>
    /// <param name="classname">string value that is the name of the class to be instantiated.</param>
    /// <param name="dt">DataTable for the object to work on.</param>
    /// <returns>An instance of the class.</returns>
    public static object GetClass(string classname, DataTable dt, Telerik.Web.UI.RadGrid dgMapField)
    {
        string s = AppManager.DatabaseEngine;

        if (s.ToLower() == "mysql")
        {
            // The grid is passed only to Asset and AssetDepreciation. LoadDdlImport takes neither
            // the table nor the grid.
            if (classname == "Udfdetails") { return new AssetImportMysqlDb.Udfdetails(dt); }
            else if (classname == "Asset") { return new AssetImportMysqlDb.Asset(dt, dgMapField); }
            else if (classname == "LoadDdlImport") { return new AssetImportMysqlDb.LoadDdlImport(); }
            //---------------------- Checking Validations for VoucherImport ---------------------------------
            else if (classname == "Voucher") { return new AssetImportMysqlDb.Voucher(dt); }
            else if (classname == "AssetBreakup") { return new AssetImportMysqlDb.AssetBreakup(dt); }
            else if (classname == "WorkInProgress") { return new AssetImportMysqlDb.WorkInProgress(dt); }
            else if (classname == "AssetDepreciation") { return new AssetImportMysqlDb.AssetDepreciation(dt, dgMapField); }
        }
        return null;
    }
}
