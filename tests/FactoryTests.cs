/*
 * Tests two parts of the program: the factories that return an engine-specific data class for a
 * class name, and the schema comparison that checks a stored snapshot against live tables and
 * builds a MySQL change script. The factory test must set the request context and engine name
 * before calling either factory; the compare test round-trips the snapshot through LosFormatter
 * before comparing.
 */
using System.Collections;
using System.Data;
using System.IO;
using System.Web;
using System.Web.UI;
using DatabaseCompare;
using Xunit;

namespace AssetExpert.Tests
{
    /// <summary>GetInstance/GetInstanceImport hand out the data class of the engine the DB setting names.</summary>
    public class FactoryTests
    {
        private static void Engine(string db)
        {
            // Installs a minimal request context for code that reads HttpContext.Current, then
            // stores the engine name that the factories consult.
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(new StringWriter()));
            AppManager.DatabaseEngine = db;
        }

        [Fact]
        public void FactoriesPickTheClassOfTheConfiguredEngine()
        {
            Engine("mysql");
            Assert.IsType<MySqlDb.MstBooks>((object)GetInstance.GetClass("MstBooks"));
            Assert.IsType<MySqlDb.AssetCostRates>((object)GetInstance.GetClass("AssetCostRates"));
            Assert.IsType<AssetImportMysqlDb.AssetCode>(GetInstanceImport.GetClass("AssetCodeImport"));
            Assert.IsType<AssetImportMysqlDb.WorkInProgress>(GetInstanceImport.GetClass("WorkInProgress", new DataTable(), null));
            // After switching engines, the same names resolve to the MsSql classes, or to null
            // where the test expects no MsSql class.
            Engine("MsSql");
            Assert.IsType<MsSqlDb.MstBooks>((object)GetInstance.GetClass("MstBooks"));
            Assert.Null((object)GetInstance.GetClass("AssetCostRates"));
            Assert.IsType<MsSqlDb.MstCurrency>((object)GetInstance.GetClass("MstCurrency"));
            Assert.Null(GetInstanceImport.GetClass("AssetCodeImport"));
        }
    }

    /// <summary>Verify Database (UpdateDB.aspx): the schema snapshot against the live tables.</summary>
    public class DatabaseCompareTests
    {
        /// <summary>
        /// Builds a table whose Columns map and ColumnOrder list stay in step; the order decides
        /// the AFTER clause, so `code` following `name` yields "AFTER `name`".
        /// </summary>
        private static UserTable Table(string name, params Column[] cols)
        {
            UserTable table = new UserTable(name, 1, "assetexpert");
            foreach (Column col in cols)
            {
                table.Columns[col.Name] = col;
                table.ColumnOrder.Add(col.Name);
            }
            return table;
        }

        [Fact]
        public void SnapshotScriptAddsMissingTablesAndColumnsAndKeepsWiderColumns()
        {
            MyDatabase snapshot = new MyDatabase("server=127.0.0.1;pwd=secret", "assetexpert");
            snapshot.Tables["tbl_a"] = Table("tbl_a",
                new Column("a_pid", "int", "int", "NO", "auto_increment", "PRI", ""),
                new Column("name", "varchar", "varchar(50)", "YES", "", "", "NULL"),
                new Column("code", "varchar", "varchar(10)", "NO", "", "", "N"));
            snapshot.Tables["tbl_b"] = Table("tbl_b", new Column("b_pid", "bigint", "int unsigned", "NO", "auto_increment", "PRI", ""));
            // serializer.aspx writes the snapshot with LosFormatter, UpdateDB.aspx reads it back
            StringWriter sw = new StringWriter();
            new LosFormatter().Serialize(sw, snapshot);
            MyDatabase db1 = (MyDatabase)new LosFormatter().Deserialize(sw.ToString());
            // The connection string given to the snapshot does not survive the LosFormatter round
            // trip.
            Assert.Null(db1.ConnString);

            MyDatabase live = new MyDatabase("", "live");
            live.Tables["tbl_a"] = Table("tbl_a",
                new Column("a_pid", "int", "int", "NO", "auto_increment", "PRI", ""),
                new Column("name", "varchar", "varchar(100)", "YES", "", "", "NULL"));

            // Live tbl_a lacks `code` and has a wider `name`, and tbl_b is absent, so the expected
            // statuses are Different and Missing.
            ArrayList list = db1.CompareTo(live);
            Assert.Equal(new[] { "tbl_a Different", "tbl_b Missing" },
                new[] { ((DBDifference)list[0]).Name + " " + ((DBDifference)list[0]).Status, ((DBDifference)list[1]).Name + " " + ((DBDifference)list[1]).Status });
            // `name` is not narrowed back to varchar(50), and data type "bigint" with column type
            // "int unsigned" is expected to come out as "bigint unsigned".
            Assert.Equal("ALTER TABLE `tbl_a` ADD COLUMN `code` varchar(10) NOT NULL DEFAULT 'N' AFTER `name`;"
                + "CREATE TABLE `tbl_b` (`b_pid` bigint unsigned NOT NULL AUTO_INCREMENT, PRIMARY KEY (`b_pid`));",
                db1.GetChangeScriptFor(live, list));
        }
    }
}
