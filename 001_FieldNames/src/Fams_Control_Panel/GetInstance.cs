using System.Windows.Forms;

namespace Fams_Control_Panel
{
    /// <summary>
    /// Hands out the data class for the database type chosen on the settings page (Linking.db).
    /// The classes take different constructor arguments: the grid, or the grid with the progress
    /// bar, its label and the field map. A name with no class for the chosen type gives null.
    /// </summary>
    public class GetInstance
    {
        public static object GetClass(string classname, DataGridView dg, ProgressBar pb, Label lbl, DataGridView dgMapFields)
        {
            string provider = Conversion.C.Str(Linking.db).ToLower();
            if (provider == "mysql")
            {
                switch (classname)
                {
                    case "LoadDdl": return new MySqlDb.LoadDdl();
                    case "CheckValidation": return new MySqlDb.CheckValidation();
                    case "MstPeriods": return new MySqlDb.MstPeriods();
                    case "AssetCode": return new MySqlDb.AssetCode();
                    case "Udfdetails": return new MySqlDb.Udfdetails(dg);
                    case "AssetBreakup": return new MySqlDb.AssetBreakup(dg);
                    case "AssetDepreciation": return new MySqlDb.AssetDepreciation(dg, pb, lbl, dgMapFields);
                    case "Asset": return new MySqlDb.Asset(dg, pb, lbl, dgMapFields);
                    case "Masters": return new MySqlDb.Masters(dg);
                    case "Voucher": return new MySqlDb.Voucher(dg);
                    case "WorkInProgress": return new MySqlDb.WorkInProgress(dg);
                }
            }
            else if (provider == "mssql")
            {
                switch (classname)
                {
                    case "LoadDdl": return new MsSqlDb.LoadDdl();
                    case "CheckValidation": return new MsSqlDb.CheckValidation();
                    case "MstPeriods": return new MsSqlDb.MstPeriods();
                    case "AssetCode": return new MsSqlDb.AssetCode();
                    case "Udfdetails": return new MsSqlDb.Udfdetails(dg);
                    case "AssetBreakup": return new MsSqlDb.AssetBreakup(dg);
                    case "Asset": return new MsSqlDb.Asset(dg);
                }
            }
            return null;
        }
    }
}
