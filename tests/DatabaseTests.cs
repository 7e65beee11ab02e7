using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using MySql.Data.MySqlClient;
using Xunit;

namespace AssetExpert.Tests
{
    /// <summary>
    /// The database 002_MySqlDb/db/start-db.sh starts and loads (run before the tests, as test.sh
    /// and CI do). Procedures are called the way DAL.DataTier calls them, queries keep the shape
    /// of the MySqlDb classes that run them.
    /// </summary>
    public class DatabaseTests
    {
        static string Env(string name, string dflt)
        {
            string v = Environment.GetEnvironmentVariable(name);
            // An unset or empty variable falls back to the default, so exporting an empty value
            // cannot blank out a connection setting.
            return string.IsNullOrEmpty(v) ? dflt : v;
        }

        static readonly string Database = Env("ASSETEXPERT_DB_NAME", "assetexpert");

        static MySqlConnection Open()
        {
            // Allow User Variables lets loaded SQL use @names without MySqlClient treating them as
            // missing parameters. Allow Zero Datetime lets zero dates in the data be read rather
            // than failing conversion.
            var con = new MySqlConnection("server=127.0.0.1;port=3306;database=" + Database
                + ";uid=" + Env("ASSETEXPERT_DB_USER", "assetexpert") + ";pwd=" + Env("ASSETEXPERT_DB_PASS", "assetexpert")
                + ";Allow User Variables=true;Allow Zero Datetime=true;");
            con.Open();
            return con;
        }

        static string DbFile(string name)
        {
            // Walks up from the test binary folder until some ancestor holds 002_MySqlDb/db. This
            // throws if none does.
            for (var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
            {
                string path = Path.Combine(dir.FullName, "002_MySqlDb", "db", name);
                if (File.Exists(path)) return path;
            }
            throw new FileNotFoundException(name);
        }

        // DataTier.output: output parameters first, each starting as "", then every input as its text.
        static Hashtable Output(MySqlConnection con, MySqlTransaction tr, string sp, Hashtable inputs, params string[] outputs)
        {
            var cmd = new MySqlCommand(sp, con, tr) { CommandType = CommandType.StoredProcedure };
            foreach (string key in outputs)
            {
                cmd.Parameters.AddWithValue(key, "");
                cmd.Parameters[key].Direction = ParameterDirection.Output;
            }
            foreach (DictionaryEntry e in inputs)
                cmd.Parameters.AddWithValue(e.Key.ToString(), e.Value.ToString());
            cmd.ExecuteNonQuery();
            var result = new Hashtable();
            // Output values are only filled in after ExecuteNonQuery, so they are read back
            // afterwards.
            foreach (string key in outputs) result[key] = cmd.Parameters[key].Value;
            return result;
        }

        // Login.SelectData("user|pwd|companyId")
        static DataTable LoginSelect(MySqlConnection con, MySqlTransaction tr, string user, string pwd, object companyId)
        {
            // If companyId is null, company_pid=NULL matches nothing and the query returns no
            // rows.
            var cmd = new MySqlCommand("select *, tbl_usertypes.usertype as userrole from tbl_usermaster\r\n"
                + " inner join tbl_company on tbl_usermaster.company_fid= company_pid\r\n"
                + " inner join tbl_usertypes on usertype_id_pk = tbl_usermaster.usertype_id_fk\r\n"
                + " where company_pid=tbl_usermaster.company_fid\r\n"
                + " and username=?username and password=?pwd and company_pid=?cmpid", con, tr);
            cmd.Parameters.AddWithValue("username", user);
            cmd.Parameters.AddWithValue("pwd", pwd);
            cmd.Parameters.AddWithValue("cmpid", companyId);
            var dt = new DataTable();
            new MySqlDataAdapter(cmd).Fill(dt);
            return dt;
        }

        [Fact]
        public void TheScriptLoadedEveryTableViewAndProcedure()
        {
            string schema = File.ReadAllText(DbFile("schema.sql")) + File.ReadAllText(DbFile("procedures.sql"));
            var expected = new List<string>();
            // Views are only caught when written with ALGORITHM=. Names are lowercased on both
            // sides because information_schema may report a different case.
            foreach (Match m in Regex.Matches(schema, @"CREATE (?:TABLE|ALGORITHM=\w+ VIEW|PROCEDURE) `?(\w+)`?"))
                expected.Add(m.Groups[1].Value.ToLower());
            // Guards the pattern itself: if it stopped matching, an empty expected list would pass
            // the check below trivially.
            Assert.True(expected.Count > 90);

            var present = new HashSet<string>();
            using (var con = Open())
            {
                // information_schema.tables lists views as well as tables, so this union covers
                // all three kinds. Extra objects in the database are not a failure.
                var cmd = new MySqlCommand("select table_name from information_schema.tables where table_schema=?db "
                    + "union select routine_name from information_schema.routines where routine_schema=?db", con);
                cmd.Parameters.AddWithValue("db", Database);
                using (var r = cmd.ExecuteReader())
                    while (r.Read()) present.Add(r.GetString(0).ToLower());
            }
            // FindAll lists the missing names, so a failure shows which objects were not loaded.
            Assert.Empty(expected.FindAll(n => !present.Contains(n)));
        }

        [Fact]
        public void SpOutputRunsTheStatementAndReturnsTheNewId()
        {
            // Each test that writes runs in a transaction and rolls back. A failed assert disposes
            // the transaction uncommitted, so the loaded data stays as it was.
            using (var con = Open())
            using (var tr = con.BeginTransaction())
            {
                // as Block.InsertData builds it, with the trailing ';'
                var input = new Hashtable();
                input["s_query"] = "insert into tbl_block(blockname,blockcode, headblock_fid, company_fid) values('Test block','TB-OUT',0,1);";
                object id = Output(con, tr, "sp_output", input, "s_id")["s_id"];

                // This assumes 'TB-OUT' exists in no other row; otherwise the scalar may come from
                // a different block.
                object stored = new MySqlCommand("select block_pid from tbl_block where blockcode='TB-OUT'", con, tr).ExecuteScalar();
                Assert.True(Convert.ToInt32(id) > 0);
                Assert.Equal(Convert.ToInt32(stored), Convert.ToInt32(id));
                tr.Rollback();
            }
        }

        [Fact]
        public void SpCompanyCreatesACompanyWhoseAdminLogsInAndSeesTheMenu()
        {
            // the keys and values Company.InsertData passes
            var h = new Hashtable();
            // Text settings are sent empty, and the flags below as 0, which Output sends as "0".
            foreach (string key in new[] { "companyaddr", "contactno", "currency", "prefix", "suffix", "city", "pincode",
                "state", "country", "fax", "mobile", "email", "website", "contactno2", "transfertoGeneralReserve",
                "tranferfromGeneralReserve", "autoasset", "calctype", "width", "prefillwithzero" })
                h[key] = "";
            foreach (string key in new[] { "excpurch", "excsale", "roundoff", "startnumberwith", "reminderdays",
                "excdiscard", "excsplit", "exclease", "openingbalsp", "nosalediscdepr", "ItDepDetails", "EnableWorkflow",
                "lessthan15days", "leap365", "showDeprDays", "recoverDepr", "isSeasonal", "carryforwardITDep",
                "slmExpiryRateConstant", "slmResidualValueAfterDepr", "wdvResidualValueBeforeDepr", "residualvalueroundoff",
                "amcexpiryreminder", "insuranceexpiryreminder", "considerAccDeponLease", "ddbmResidualValueAfterDepr",
                "devideBydaysIfAssetExpire", "autoassetcodeifdependent", "matchcostbreakup", "EnableCurrency" })
                h[key] = 0;
            h["companyname"] = "Second Company";
            h["companycode"] = "SECOND";
            h["username"] = "Admin";
            h["pass"] = "123";
            h["s_usertype"] = "admin";

            using (var con = Open())
            using (var tr = con.BeginTransaction())
            {
                Hashtable o = Output(con, tr, "sp_company", h, "rc1", "rc2", "rc3");
                // rc1 carries the new company's id.
                int companyId = Convert.ToInt32(o["rc1"]);

                DataTable dt = LoginSelect(con, tr, "Admin", "123", companyId);
                Assert.Single(dt.Rows);
                Assert.Equal("admin", dt.Rows[0]["userrole"]);
                Assert.Equal("SECOND", dt.Rows[0]["companycode"]);
                Assert.Empty(LoginSelect(con, tr, "Admin", "wrong", companyId).Rows);

                // every menu page is granted to the new admin role, as MasterPage checks "|usertype|"
                var cmd = new MySqlCommand("select count(*) from tbl_pages where concat('|',usertype,'|') not like concat('%|',?ut,'|%')", con, tr);
                // Wrapping both sides in '|' stops partial matches. For usertype "1|11", the text
                // "|1|11|" contains "|11|" for id 11 and "|1|" for id 1, but id 2 would not be
                // found.
                cmd.Parameters.AddWithValue("ut", dt.Rows[0]["usertype_id_fk"]);
                Assert.Equal(0L, Convert.ToInt64(cmd.ExecuteScalar()));
                // and the company has its books in use (LoadDdl joins tbl_bookcompanywise with inuse=1)
                var books = new MySqlCommand("select count(*) from tbl_books join tbl_bookcompanywise on book_fid=book_pid and inuse=1 and company_fid=" + companyId, con, tr);
                Assert.True(Convert.ToInt64(books.ExecuteScalar()) > 0);
                tr.Rollback();
            }
        }

        [Fact]
        public void SpAddImageStoresEachImageOfAnAssetInOneRow()
        {
            using (var con = Open())
            using (var tr = con.BeginTransaction())
            {
                // AddImages.UpdateData: DataTier.UpdateDB with typed parameters; rows affected > 0 is success
                foreach (string sp in new[] { "sp_addimage1", "sp_addimage3" })
                {
                    var cmd = new MySqlCommand(sp, con, tr) { CommandType = CommandType.StoredProcedure };
                    cmd.Parameters.Add("assetid", MySqlDbType.VarChar).Value = "9001";
                    cmd.Parameters.Add("Image", MySqlDbType.LongBlob).Value = new byte[] { 1, 2, 3 };
                    cmd.Parameters.Add("companyid", MySqlDbType.VarChar).Value = "1";
                    Assert.True(cmd.ExecuteNonQuery() > 0);
                }
                var dt = new DataTable();
                new MySqlDataAdapter(new MySqlCommand("select * from tbl_assetimage where assetdetail_fid=9001", con, tr)).Fill(dt);
                Assert.Single(dt.Rows);
                Assert.Equal(new byte[] { 1, 2, 3 }, (byte[])dt.Rows[0]["image3"]);
                tr.Rollback();
            }
        }

        [Fact]
        public void SpWFActionAssetMovesAnAcceptedAssetIntoTheRegister()
        {
            using (var con = Open())
            using (var tr = con.BeginTransaction())
            {
                // Seeds the pending row in the temp table that the workflow action accepts.
                new MySqlCommand("insert into tbl_assetdetailstemp(assetdetail_pid, asset_fid, assetcode, company_fid) values (9002, 9002, 'WF-1', 1)", con, tr).ExecuteNonQuery();
                // MstAssetDetails "WFStatusUpdate": DataTier.UpdateDB(ht, "sp_WFAction_Asset") with every value as text
                var cmd = new MySqlCommand("sp_WFAction_Asset", con, tr) { CommandType = CommandType.StoredProcedure };
                var ht = new Hashtable { { "Type", "WFStatusUpdate" }, { "entityID", 9002 }, { "prevStatusID", 0 }, { "wfStatus", "ACCEPT" },
                    { "remarks", "ok" }, { "checkerID", 1 }, { "makerID", 2 }, { "entityType", "ASSET" } };
                foreach (DictionaryEntry e in ht) cmd.Parameters.AddWithValue(e.Key.ToString(), e.Value.ToString());
                // Rows affected > 0 is the same success test the caller applies.
                Assert.True(cmd.ExecuteNonQuery() > 0);

                // the checker's accepted list: tbl_assetdetails joined with its workflow status
                object status = new MySqlCommand("select wfstatus from tbl_assetdetails join tbl_entityworkflowstatus on wfstatus_pid=wfstatus_fid "
                    + "where assetdetail_pid=9002 and checker_user_fid=1", con, tr).ExecuteScalar();
                Assert.Equal("ACCEPT", status);
                // Accepting moves the asset, so no copy of it may remain in the temp table.
                Assert.Equal(0L, Convert.ToInt64(new MySqlCommand("select count(*) from tbl_assetdetailstemp where assetdetail_pid=9002", con, tr).ExecuteScalar()));
                tr.Rollback();
            }
        }

        [Fact]
        public void TheFirstCompanyAdminLogsInWithTheDocumentedLogin()
        {
            // This test only reads, so it uses no transaction and passes null to LoginSelect.
            using (var con = Open())
            {
                // ServiceLogin finds the company by its code
                object companyId = new MySqlCommand("select company_pid from tbl_company where companycode = 'DEMO'", con).ExecuteScalar();
                // If no company has the code DEMO, companyId is null and Assert.Single fails.
                DataTable dt = LoginSelect(con, null, "Admin", "123", companyId);
                Assert.Single(dt.Rows);
                Assert.Equal("admin", dt.Rows[0]["userrole"]);
            }
        }
    }
}
