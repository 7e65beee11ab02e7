using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Web;
using Conversion;
using MySql.Data.MySqlClient;
using Xunit;

namespace AssetExpert.Tests
{
    /// <summary>
    /// Rules the jobs rest on, through the project's own classes: C's conversions of odd input and its
    /// cipher for the settings, the licence check, the asset codes and the depreciation methods.
    /// </summary>
    public class RuleTests
    {
        /// <summary>Gives the code an HttpContext (Application and Session state) as a request has.</summary>
        static HttpContext Context()
        {
            var ctx = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(TextWriter.Null));
            System.Web.SessionState.SessionStateUtility.AddHttpSessionStateToContext(ctx,
                new System.Web.SessionState.HttpSessionStateContainer("ruletests", new System.Web.SessionState.SessionStateItemCollection(),
                    new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, System.Web.SessionState.SessionStateMode.InProc, false));
            HttpContext.Current = ctx;
            return ctx;
        }

        public static readonly object[][] Odd = { new object[] { null }, new object[] { "" }, new object[] { DBNull.Value }, new object[] { "abc" } };

        /// <summary>Empty, null, DBNull and text that is no number or date convert to the type's empty value, never throw.</summary>
        [Theory]
        [MemberData(nameof(Odd))]
        public void OddInputConvertsToEmptyValue(object o)
        {
            Assert.Equal(0, C.Int(o));
            Assert.Equal(0.0, C.Dbl(o));
            Assert.Equal(new DateTime(1, 1, 1), C.Date(o));
            Assert.False(C.Bool(o));
            Assert.Equal(o is string ? o : "", C.Str(o));
            Assert.Equal(!(o is string s) || s == "", C.IsEmpty(o));
        }

        /// <summary>Values as the database and the forms give them: numbers in text, "true"/"1" flags, dates as text.</summary>
        [Theory]
        [InlineData("42", 42, 42.0, false)]
        [InlineData("1", 1, 1.0, true)]
        [InlineData("True", 1, 1.0, true)]
        [InlineData(" 7 ", 7, 7.0, false)]
        public void NumbersAndFlagsConvert(string text, int i, double d, bool b)
        {
            Assert.Equal(i, C.Int(text));
            Assert.Equal(d, C.Dbl(text));
            Assert.Equal(b, C.Bool(text));
        }

        [Fact]
        public void DecimalsAndDatesConvertFromText()
        {
            Assert.Equal(12.5, C.Dbl("12.5"));
            Assert.Equal(new DateTime(2024, 3, 15), C.Date("2024-03-15"));
            Assert.Equal(new DateTime(2024, 3, 15, 10, 30, 0), C.Date((object)new DateTime(2024, 3, 15, 10, 30, 0)));
            Assert.Equal("2024-03-15", C.FormatDate("15/03/2024"));
        }

        /// <summary>AppManager finds its settings by the encrypted name, so the same text must always encrypt
        /// alike, and decrypt back to itself.</summary>
        [Theory]
        [InlineData("a longer value, with spaces & signs: 127.0.0.1;port=3306")]
        public void EncryptIsStableAndDecryptsBack(string text)
        {
            string enc = C.Encrypt(text);
            Assert.NotEqual(text, enc);
            Assert.Equal(enc, C.Encrypt(text));
            Assert.Equal(text, C.Decrypt(enc));
        }

        /// <summary>A setting that is missing or not the cipher's output reads as "" (AppManager then sees no value).</summary>
        [Theory]
        [InlineData(null)]
        [InlineData("")]
        [InlineData("not base64!")]
        [InlineData("AAAA")]
        [InlineData("QUJDREVGR0hJSktMTU5PUFFSU1RVVldYWVphYmNkZWZnaGlqa2xtbm9wcXJzdHV2")]
        public void DecryptOfGarbageIsEmpty(string text)
        {
            Assert.Equal("", C.Decrypt(text));
        }

        /// <summary>The licence check stays in force: no key, unlock code or key file is accepted, and
        /// CheckRegistration leaves the application unlicensed.</summary>
        [Theory]
        [InlineData("", "", "")]
        [InlineData("", "ABCD-EFGH-IJKL-MNOP", "")]
        [InlineData("1234-5678", "ABCD-EFGH-IJKL-MNOP", "")]
        [InlineData("1234-5678", "ABCD-EFGH-IJKL-MNOP", "/nonexistent/key.txt")]
        public void EveryKeyIsRefused(string unlock, string cdkey, string path)
        {
            Assert.False(RegisterSoft.ValidKey(unlock, cdkey, path));
            Assert.False(RegisterSoft.ValidMacKey(cdkey));
            Assert.Equal("", RegisterSoft.GetMacKey(cdkey));

            Context();
            AppManager.IsLicensed = true;
            AppManager.Unlock = unlock;
            AppManager.CdKey = cdkey;
            RegisterSoft.CheckRegistration();
            Assert.False(AppManager.IsLicensed);
        }

        // ---- AssetCodeGen ----

        /// <summary>Purchase-date tokens of a code template, filled from a dd/MM/yyyy date (financial year
        /// April to March), or emptied while the date is not known ("" or "?").</summary>
        [Theory]
        [InlineData("FA/[PURCHASEDATE_YEAR]/[PURCHASEDATE_MONTH]/", "15/03/2024", "FA/2024/03/")]
        [InlineData("[PURCHASEDATE_ddmmyyyy]-[PURCHASEDATE_DAY]", "05/03/2024", "05032024-05")]
        [InlineData("[PURCHASEDATE_ddMMMyyyy][PURCHASEDATE_MONTHNAME][PURCHASEDATE_YEAR2DIGIT]", "15/03/2024", "15Mar2024Mar24")]
        [InlineData("[PURCHASE_FY_YYYY]/", "31/03/2024", "2023-2024/")]
        [InlineData("[PURCHASE_FY_YY]/", "01/04/2024", "24-25/")]
        [InlineData("IT[PURCHASE_FY_YY][PURCHASEDATE_MONTHNAME]/", "", "IT/")]
        [InlineData("IT[PURCHASEDATE_MONTH]", "?", "IT?")]
        public void CodeTemplateTakesThePurchaseDate(string template, string date, string expected)
        {
            Assert.Equal(expected, AssetCodeGen.ReplaceDates(template, date));
        }

        /// <summary>Master-code tokens of a code template take the asset's codes; a missing code leaves nothing.</summary>
        [Fact]
        public void CodeTemplateTakesTheMasterCodes()
        {
            var dt = new DataTable();
            foreach (string c in new[] { "prefixmain", "BLOCK_CODE", "CATEGORY_CODE", "LOCATION_CODE", "COSTCENTER_CODE", "CUSTODIAN_CODE",
                "DEPARTMENT_CODE", "SUBCATEGORY_CODE", "GROUP_CODE" }) dt.Columns.Add(c);
            dt.Rows.Add("[CATEGORY_CODE]/[SUBCATEGORY_CODE]/[LOCATION_CODE]-[BLOCK_CODE][COSTCENTER_CODE][CUSTODIAN_CODE][DEPARTMENT_CODE][GROUP_CODE]/",
                "B", "IT", "PUN", "CC", "CU", "DP", null, "G");
            Assert.Equal("IT//PUN-BCCCUDPG/", AssetCodeGen.ReplaceParams("prefixmain", dt));
        }

        /// <summary>Codes of a new asset's parts ("O", or a type without auto codes) are the parent's code
        /// with -1, -2, ...</summary>
        [Fact]
        public void PartsTakeTheParentCodeNumbered()
        {
            string[] noDate;
            Assert.Equal(new[] { "FA/7-1", "FA/7-2", "FA/7-3" }, AssetCodeGen.GetAssetCode("0", "O", " FA/7 ", "15/03/2024", 3, out noDate));
        }

        /// <summary>Auto codes through MySqlDb.AssetCode on the database: prefix and suffix (with the master
        /// and date tokens) around the next number after the highest code the company has with that prefix
        /// and suffix, padded to the width with the fill character, never below the start number; the
        /// code without date keeps the date tokens empty.</summary>
        [Theory]
        [InlineData("0", 0, "FA/IT/0008/23-24,FA/IT/0009/23-24", "FA/IT/0008/,FA/IT/0009/")]
        [InlineData("0", 100, "FA/IT/0100/23-24,FA/IT/0101/23-24", "FA/IT/0100/,FA/IT/0101/")]
        [InlineData("", 0, "FA/IT/8/23-24,FA/IT/9/23-24", "FA/IT/8/,FA/IT/9/")]
        public void AutoCodesFollowTheHighestCode(string fill, int start, string codes, string codesNoDate)
        {
            using (var con = new MySqlConnection(ConnString))
            {
                con.Open();
                long company = Insert(con, "insert into tbl_company(companyname, companycode, autoasset, prefix, suffix, width, prefillwithzero, startnumberwith) "
                    + "values ('Rule tests', @code, 'Y', 'FA/[CATEGORY_CODE]/', '/[PURCHASE_FY_YY]', '4', @fill, @start)",
                    "@code", "RT" + Guid.NewGuid().ToString("N").Substring(0, 8), "@fill", fill, "@start", start);
                try
                {
                    long cat = Insert(con, "insert into tbl_assetcategory(company_fid, assetcategorycode, psoverride) values (@c, 'IT', 0)", "@c", company);
                    long asset = Insert(con, "insert into tbl_assets(company_fid, assetcategory_fid) values (@c, @cat)", "@c", company, "@cat", cat);
                    Insert(con, "insert into tbl_assetdetails(asset_fid, company_fid, assetcode, assetcodenodate) values (@a, @c, 'FA/IT/0007/23-24', 'FA/IT/0007/')", "@a", asset, "@c", company);
                    Insert(con, "insert into tbl_assetdetails(asset_fid, company_fid, assetcode, assetcodenodate) values (@a, @c, 'FA/IT/0003/23-24', 'FA/IT/0003/')", "@a", asset, "@c", company);
                    long detail = Insert(con, "insert into tbl_assetdetails(asset_fid, company_fid, assetcode, assetcodenodate) values (@a, @c, 'X/1', 'X/1')", "@a", asset, "@c", company);

                    Context();
                    AppManager.DatabaseEngine = "mysql";
                    HttpContext.Current.Session["ConnString"] = ConnString;
                    Users.CompanyId = company.ToString();

                    string[] noDate;
                    Assert.Equal(codes.Split(','), AssetCodeGen.GetAssetCode(detail.ToString(), "N", "X/1", "15/03/2024", 2, out noDate));
                    Assert.Equal(codesNoDate.Split(','), noDate);
                }
                finally
                {
                    foreach (string t in new[] { "tbl_assetdetails", "tbl_assets", "tbl_assetcategory" })
                        Insert(con, "delete from " + t + " where company_fid=@c", "@c", company);
                    Insert(con, "delete from tbl_company where company_pid=@c", "@c", company);
                }
            }
        }

        static string Env(string name, string dflt)
        {
            string v = Environment.GetEnvironmentVariable(name);
            return string.IsNullOrEmpty(v) ? dflt : v;
        }

        static readonly string ConnString = "server=127.0.0.1;port=3306;database=" + Env("ASSETEXPERT_DB_NAME", "assetexpert")
            + ";uid=" + Env("ASSETEXPERT_DB_USER", "assetexpert") + ";pwd=" + Env("ASSETEXPERT_DB_PASS", "assetexpert")
            + ";Allow User Variables=True;Convert Zero Datetime=True;";

        /// <summary>Runs a statement with parameters; gives the id an insert made.</summary>
        static long Insert(MySqlConnection con, string sql, params object[] args)
        {
            var cmd = new MySqlCommand(sql, con);
            for (int i = 0; i < args.Length; i += 2) cmd.Parameters.AddWithValue((string)args[i], args[i + 1]);
            cmd.ExecuteNonQuery();
            return cmd.LastInsertedId;
        }

        // ---- ReportWriterEngine ----

        /// <summary>A report writer report as ReportWriter_Conditions builds it: the definition's query (with
        /// its #@Users.x@# tokens filled) runs through MySqlDb.ReportWriter, and the rows come back as title,
        /// header, a header per group, items alternating I/AI, a footer per group with its sum (group values
        /// may hold quotes and backslashes), and the grand total.</summary>
        [Fact]
        public void ReportGroupsRowsWithSums()
        {
            using (var con = new MySqlConnection(ConnString))
            {
                con.Open();
                long company = Insert(con, "insert into tbl_company(companyname, companycode) values ('Rule tests', @code)",
                    "@code", "RT" + Guid.NewGuid().ToString("N").Substring(0, 8));
                try
                {
                    foreach (string a in new[] { "Men's F-2 500", "IT\\HW IT-1 2000", "Men's F-1 1000" })
                    {
                        string[] v = a.Split(' ');
                        var find = new MySqlCommand("select assetcategory_pid from tbl_assetcategory where company_fid=@c and assetcategoryname=@n", con);
                        find.Parameters.AddWithValue("@c", company);
                        find.Parameters.AddWithValue("@n", v[0]);
                        object cat = find.ExecuteScalar() ?? Insert(con, "insert into tbl_assetcategory(company_fid, assetcategoryname) values (@c, @n)", "@c", company, "@n", v[0]);
                        long asset = Insert(con, "insert into tbl_assets(company_fid, assetcategory_fid) values (@c, @cat)", "@c", company, "@cat", cat);
                        long detail = Insert(con, "insert into tbl_assetdetails(asset_fid, company_fid, assetcode) values (@a, @c, @code)", "@a", asset, "@c", company, "@code", v[1]);
                        Insert(con, "insert into tbl_assetcost(assetdetail_fid, book_fid, company_fid, cost) values (@d, 'Book1', @c, @cost)", "@d", detail, "@c", company, "@cost", v[2]);
                    }
                    Context();
                    AppManager.DatabaseEngine = "mysql";
                    HttpContext.Current.Session["ConnString"] = ConnString;
                    Users.CompanyId = company.ToString();

                    var ds = new DataSet();
                    ds.Tables.Add().Columns.AddRange(new[] { new DataColumn("QUERY"), new DataColumn("FIELD_LIST") });
                    ds.Tables[0].Rows.Add("select assetdetail_pid, assetcode, assetcategoryname, cost from tbl_assetdetails join tbl_assets on asset_pid = tbl_assetdetails.asset_fid "
                        + "join tbl_assetcategory on assetcategory_pid = tbl_assets.assetcategory_fid join tbl_assetcost on tbl_assetcost.assetdetail_fid = assetdetail_pid "
                        + "where tbl_assetdetails.company_fid = #@Users.CompanyId@#",
                        "{[FieldName:assetcode],[FriendlyName:Code],[DataType:text]}\r\n{[FieldName:assetcategoryname],[FriendlyName:Category],[DataType:text]}\r\n"
                        + "{[FieldName:cost],[FriendlyName:Cost],[DataType:amount]}");
                    DataTable main = ds.Tables.Add();
                    foreach (string c in new[] { "rpttitle", "summaryreport", "groupinfo", "columninfo", "conditions", "orderby", "AmountIn", "defaultdateformat", "defaultnumberformat" })
                        main.Columns.Add(c);
                    main.Rows.Add("Assets", "0",
                        "{[FieldName:assetcategoryname],[FriendlyName:Category],[IsGroupingField:1],[GroupDirection:asc],[DisplayString:#Category#],[FooterDisplayString:Total #Category#]}",
                        "{[FieldName:assetcode],[FriendlyName:Code],[DisplayName:Code],[DisplayString:#Code#]}\r\n"
                        + "{[FieldName:cost],[FriendlyName:Cost],[DisplayName:Cost],[DisplayString:#Cost#],[SummaryType:Sum],[HasGrandSummary:1]}",
                        "", "{[FieldName:assetcode],[Direction:asc]}", "1", "", "");
                    ds.Tables.Add();

                    DataTable fields;
                    DataTable report = ReportWriterEngine.GetReport(ds, new System.Collections.Hashtable(), out fields);
                    var rows = new System.Collections.Generic.List<string>();
                    foreach (DataRow r in report.Rows)
                        rows.Add(r["_RowType"] + ":" + r["Group_0"] + "|" + r["Field_0"] + "|" + r["Field_1"]);
                    Assert.Equal(new[] { "RT:Assets||", "RH:|Code|Cost", "GH:IT\\HW||", "I:|IT-1|2000", "GF:Total IT\\HW||2000",
                        "GH:Men's||", "I:|F-1|1000", "AI:|F-2|500", "GF:Total Men's||1500", "RF:||3500" }, rows.ToArray());
                }
                finally
                {
                    foreach (string t in new[] { "tbl_assetcost", "tbl_assetdetails", "tbl_assets", "tbl_assetcategory" })
                        Insert(con, "delete from " + t + " where company_fid=@c", "@c", company);
                    Insert(con, "delete from tbl_company where company_pid=@c", "@c", company);
                }
            }
        }

        // ---- DepCalc: the calculation GetDepreciation runs over the six tables DepAsOn loads ----

        /// <summary>The depreciation methods over one sub-period (1 Apr to 30 Jun of a 365-day year), daily
        /// (D) and monthly (M): a new SLM asset with idle days (shift "0x5": 5 days with shiftused 0) or
        /// double-shift days, a WDV asset carried in at cost less accumulated depreciation, with a value
        /// adjustment inside the window (the base changes from that date on), DDBM over its life (2 / life
        /// days per day), NODEP, SLM and WDV on estimated expiry, a lease over its term or ending in the
        /// window, the 180-day rate, an impaired asset, and a non-pro-rata asset (whole period, or from the
        /// start of its block).</summary>
        [Theory]
        [InlineData("D", "depmethod_fid=SLM;deprate=10", "0x1", 2465.75, 97534.25)]
        [InlineData("M", "depmethod_fid=SLM;deprate=10", "0x5", 2363.01, 97636.99)]
        [InlineData("D", "depmethod_fid=SLM;deprate=10;doubleshiftdeprate=5", "1x60", 2493.15, 96256.85)]
        [InlineData("D", "depmethod_fid=WDV;deprate=15;accdep=20000;opening=1;usedate=2023-01-01", "", 2991.78, 77008.22)]
        [InlineData("M", "depmethod_fid=WDV;deprate=15;accdep=20000;opening=1;usedate=2023-01-01", "", 3000, 77000)]
        [InlineData("D", "depmethod_fid=WDV;deprate=15;accdep=20000;opening=1;usedate=2023-01-01;adjust=V 2024-05-10 10000", "", 3205.48, 86794.52)]
        [InlineData("D", "depmethod_fid=DDBM;estimatedlifeexpirydate=2027-03-31", "", 16621, 83379)]
        [InlineData("M", "depmethod_fid=DDBM;estimatedlifeexpirydate=2027-03-31", "", 16666.67, 83333.33)]
        [InlineData("D", "depmethod_fid=NODEP", "", 0, 100000)]
        [InlineData("D", "depmethod_fid=SLM;CalcOnExpiry=1;estimatedlifeexpirydate=2029-03-31", "", 4983.57, 95016.43)]
        [InlineData("D", "depmethod_fid=WDV;CalcOnExpiry=1;estimatedlifeexpirydate=2029-03-31;residualvalue=5000;residualtype==", "", 11232.63, 88767.37)]
        [InlineData("D", "ownershiptype_fid=Lease;defaultdeprate=1;cost=36500;leasedate=2025-03-31", "", 9100, 27400)]
        [InlineData("D", "ownershiptype_fid=Lease;defaultdeprate=1;cost=36500;leasedate=2024-06-15", "", 36500, 0)]
        [InlineData("D", "depmethod_fid=SLM;deprate=10;usedate=2024-05-01;days180dep=1;days180deprate=5", "", 5000, 95000)]
        [InlineData("D", "depmethod_fid=SLM;deprate=10;impstatus1=1;impstatus2=0", "", 0, 100000)]
        [InlineData("D", "depmethod_fid=SLM;deprate=10;isnotprorata=1;usedate=2024-05-15", "", 2493.15, 97506.85)]
        [InlineData("D", "depmethod_fid=SLM;deprate=10;isnotprorata=1;noprorataBlock=1;noprorataBlock_Month=1;usedate=2024-05-15", "", 1671.23, 98328.77)]
        public void DepreciationMethods(string calcType, string asset, string shifts, double dep, double closing)
        {
            var book = new Book("CalcType=" + calcType, "2024-04-01", "2025-03-31", "2024-04-01", "2024-06-30");
            book.Asset(asset);
            if (shifts != "")
                for (int i = 0; i < C.Int(shifts.Substring(2)); i++) book.Shift(new DateTime(2024, 5, 1).AddDays(i), C.Int(shifts.Substring(0, 1)));
            DataRow r = book.Run();
            Assert.Equal(dep, C.Dbl(r["depreciation"]), 2);
            Assert.Equal(closing, C.Dbl(r["closingbal"]), 2);
        }

        /// <summary>CalculateDep as the depreciation pages run it: DepAsOn resolves the period and sub-period
        /// around the action date and loads the book's assets from the database, and each asset gets its
        /// sub-period's charge (SLM 10% on 36500 over 1 Apr to 30 Jun: 910).</summary>
        [Fact]
        public void CalculateDepLoadsTheBookAndChargesEachAsset()
        {
            using (var con = new MySqlConnection(ConnString))
            {
                con.Open();
                long company = Insert(con, "insert into tbl_company(companyname, companycode, calctype) values ('Rule tests', @code, 'D')",
                    "@code", "RT" + Guid.NewGuid().ToString("N").Substring(0, 8));
                try
                {
                    long period = Insert(con, "insert into tbl_periods(book_fid, company_fid, numberofdays, opening, periodfrom, periodto) values ('Book1', @c, 365, 1, '2030-04-01', '2031-03-31')", "@c", company);
                    Insert(con, "insert into tbl_subperiods(company_fid, period_fid, subperiodfrom, subperiodto) values (@c, @p, '2030-04-01', '2030-06-30')", "@c", company, "@p", period);
                    Insert(con, "insert into tbl_subperiods(company_fid, period_fid, subperiodfrom, subperiodto) values (@c, @p, '2030-07-01', '2031-03-31')", "@c", company, "@p", period);
                    long asset = Insert(con, "insert into tbl_assets(company_fid) values (@c)", "@c", company);
                    long detail = Insert(con, "insert into tbl_assetdetails(asset_fid, company_fid, assetcode, assettype_fid, purchasedate, quantity) values (@a, @c, 'RT/1', 'ind', '2030-04-01', 1)", "@a", asset, "@c", company);
                    Insert(con, "insert into tbl_assetcost(assetdetail_fid, book_fid, company_fid, cost, accdep, usedate) values (@d, 'Book1', @c, 36500, 0, '2030-04-01')", "@d", detail, "@c", company);
                    Insert(con, "insert into tbl_assetrates(assetdetail_fid, book_fid, company_fid, period_fid, depmethod_fid, deprate) values (@d, 'Book1', @c, @p, 'SLM', 10)", "@d", detail, "@c", company, "@p", period);

                    Context();
                    AppManager.DatabaseEngine = "mysql";
                    HttpContext.Current.Session["ConnString"] = ConnString;
                    Users.CompanyId = company.ToString();

                    DataTable dt = DepCalc.CalculateDep("Book1", "", "15/05/2030", DepCalc.DepCalcType.None, null, true, false, "");
                    Assert.Single(dt.Rows);
                    Assert.Equal(detail, C.Int(dt.Rows[0]["assetdetail_pid"]));
                    Assert.Equal(910, C.Dbl(dt.Rows[0]["depreciation"]), 2);
                    Assert.Equal(35590, C.Dbl(dt.Rows[0]["closingbal"]), 2);
                }
                finally
                {
                    foreach (string t in new[] { "tbl_assetrates", "tbl_assetcost", "tbl_assetdetails", "tbl_assets", "tbl_subperiods", "tbl_periods" })
                        Insert(con, "delete from " + t + " where company_fid=@c", "@c", company);
                    Insert(con, "delete from tbl_company where company_pid=@c", "@c", company);
                }
            }
        }

        /// <summary>The day fraction: a year of 365 or 366 days divides by its length, any other period length
        /// by 365, and with the 365-days setting a leap year counts as 365.</summary>
        [Theory]
        [InlineData("2024-04-01", "2025-03-31", "2024-04-01", "2025-03-31", "", 10000)]
        [InlineData("2023-04-01", "2024-03-31", "2023-04-01", "2024-03-31", "", 10000)]
        [InlineData("2024-07-01", "2025-03-31", "2024-07-01", "2025-03-31", "", 7506.85)]
        [InlineData("2023-04-01", "2024-03-31", "2023-04-01", "2023-06-30", "", 2486.34)]
        [InlineData("2023-04-01", "2024-03-31", "2023-04-01", "2023-06-30", "365days=1", 2493.15)]
        public void PeriodLengthSetsTheDayFraction(string from, string to, string subFrom, string subTo, string settings, double dep)
        {
            var book = new Book("CalcType=D;" + settings, from, to, subFrom, subTo);
            book.Asset("depmethod_fid=SLM;deprate=10;usedate=2023-01-01;opening=1");
            Assert.Equal(dep, C.Dbl(book.Run()["depreciation"]), 2);
        }

        /// <summary>GetDate: daily mode moves an excluded date one day (purchase forward, the others back);
        /// monthly mode moves it to a month boundary, with the 15-days rule deciding for part months.</summary>
        [Theory]
        [InlineData("CalcType=D;ExcPurch=1", "Purchase", "2024-03-10", "2024-03-11")]
        [InlineData("CalcType=D;ExcSale=1", "Sale", "2024-03-10", "2024-03-09")]
        [InlineData("CalcType=D;ExcPurch=1", "Discard", "2024-03-10", "2024-03-10")]
        [InlineData("CalcType=M;ExcPurch=1", "Purchase", "2024-03-10", "2024-04-01")]
        [InlineData("CalcType=M;ExcPurch=1;lessthan15days=1", "Purchase", "2024-03-10", "2024-03-01")]
        [InlineData("CalcType=M;ExcPurch=1;lessthan15days=1", "Purchase", "2024-03-20", "2024-04-01")]
        [InlineData("CalcType=M", "Purchase", "2024-03-20", "2024-03-01")]
        [InlineData("CalcType=M;ExcDiscard=1", "Discard", "2024-03-20", "2024-02-29")]
        [InlineData("CalcType=M;ExcDiscard=1;lessthan15days=1", "Discard", "2024-03-20", "2024-03-31")]
        [InlineData("CalcType=M", "Sale", "2024-02-10", "2024-02-29")]
        public void DatesFollowTheBookCountingRule(string settings, string type, string date, string expected)
        {
            new Book(settings, "2023-04-01", "2024-03-31", "2023-04-01", "2024-03-31").Load();
            Assert.Equal(D(expected), DepCalc.GetDate(D(date), type));
        }

        /// <summary>The residual value: the asset's own, else the category's; "=" an amount, "%" a share of
        /// cost capped at 100; any other type none; rounded with the round-off setting.</summary>
        [Theory]
        [InlineData("residualvalue=1000;residualtype==", false, 1000)]
        [InlineData("residualvalue=5;residualtype=%", false, 1000)]
        [InlineData("cat_residualvalue=5;cat_residualtype=%", false, 1000)]
        [InlineData("residualvalue=1000;residualtype==;cat_residualvalue=5;cat_residualtype=%", false, 1000)]
        [InlineData("residualvalue=150;residualtype=%", false, 20000)]
        [InlineData("residualvalue=1000;residualtype=x", false, 0)]
        [InlineData("residualvalue=2.5;residualtype=%;cost=20001", false, 500.025)]
        [InlineData("residualvalue=2.5;residualtype=%;cost=20001", true, 500)]
        public void ResidualValueRules(string asset, bool roundOff, double expected)
        {
            var book = new Book("CalcType=D", "2024-04-01", "2025-03-31", "2024-04-01", "2025-03-31");
            HttpContext.Current.Session["ResidualValueRoundOff"] = roundOff;
            Assert.Equal(expected, DepCalc.GetResidualValue(book.Asset("cost=20000;" + asset)), 3);
        }

        /// <summary>The closing balance never drops below the residual value (capped at the opening balance):
        /// the charge is cut to what lies above it.</summary>
        [Theory]
        [InlineData("residualvalue=1000;residualtype==", 500, 1000)]
        [InlineData("residualvalue=3000;residualtype==", 0, 1500)]
        public void ClosingBalanceStopsAtResidualValue(string residual, double dep, double closing)
        {
            var book = new Book("CalcType=D", "2024-04-01", "2025-03-31", "2024-04-01", "2025-03-31");
            book.Asset("depmethod_fid=SLM;deprate=10;cost=20000;accdep=18500;opening=1;usedate=2016-04-01;" + residual);
            DataRow r = book.Run();
            Assert.Equal(dep, C.Dbl(r["depreciation"]), 2);
            Assert.Equal(closing, C.Dbl(r["closingbal"]), 2);
        }

        /// <summary>A head or independent asset costing no more than the write-off limit is written off in
        /// full in its first sub-period, and so are its components.</summary>
        [Fact]
        public void AssetBelowWriteOffLimitIsWrittenOff()
        {
            var book = new Book("CalcType=D", "2024-04-01", "2025-03-31", "2024-04-01", "2024-06-30");
            book.Asset("assetdetail_pid=1;assettype_fid=head;children=1;cost=4000;writeoffbelowlimit=5000;usedate=2024-05-01;headcompcost=4500");
            book.Asset("assetdetail_pid=2;assettype_fid=dependent;parentid=1;cost=500;writeoffbelowlimit=5000;usedate=2024-05-01");
            book.Run();
            foreach (DataRow r in book.Ds.Tables[0].Rows)
            {
                Assert.Equal(C.Dbl(r["cost"]), C.Dbl(r["depreciation"]));
                Assert.Equal(0, C.Dbl(r["closingbal"]));
                Assert.Equal("WriteOffLimit", r["reasonforzero"]);
            }
        }

        /// <summary>The written-down-value limit (opening balance at or below a share of the head's cost) stops
        /// depreciation and keeps the balance; flagged "for SLM only", it leaves other methods to depreciate
        /// as usual.</summary>
        [Theory]
        [InlineData("WDV", 0, 0, 5000, "WriteOffWDV")]
        [InlineData("WDV", 1, 124.66, 4875.34, "")]
        [InlineData("SLM", 1, 0, 5000, "WriteOffWDV")]
        public void WdvPercentLimitStopsDepreciation(string method, int forSlmOnly, double dep, double closing, string reason)
        {
            var book = new Book("CalcType=D", "2024-04-01", "2025-03-31", "2024-04-01", "2024-06-30");
            DataRow r = book.Asset("depmethod_fid=" + method + ";deprate=10;cost=100000;accdep=95000;opening=1;usedate=2020-01-01;"
                + "writeoffwdvpercent=10;writeoffwdvpercentForSLMOnly=" + forSlmOnly + ";headcompcost=100000");
            book.Run();
            Assert.Equal(dep, C.Dbl(r["depreciation"]), 2);
            Assert.Equal(closing, C.Dbl(r["closingbal"]), 2);
            Assert.Equal(reason, C.Str(r["reasonforzero"]));
        }

        /// <summary>A sale or discard inside the sub-period ends the charge at its date and closes the balance
        /// at zero (discard before sale); one dated after the sub-period does not count yet. The discard
        /// value is the asset's own carried value (gross cost under SLM).</summary>
        [Theory]
        [InlineData("assetdiscarddate=2024-05-10", 400, 0, "Discard", 36500)]
        [InlineData("assetsaledate=2024-05-10;assetsalevalue=30000", 400, 0, "Sale", 0)]
        [InlineData("assetsaledate=2024-05-10;assetdiscarddate=2024-05-20", 500, 0, "Discard", 36500)]
        [InlineData("assetsaledate=2024-07-10", 910, 35590, "", 0)]
        [InlineData("depmethod_fid=WDV;accdep=6500;opening=1;usedate=2020-01-01;assetdiscarddate=2024-05-10", 328.77, 0, "Discard", 30000)]
        public void SaleOrDiscardEndsTheCharge(string asset, double dep, double closing, string reason, double discardValue)
        {
            var book = new Book("CalcType=D", "2024-04-01", "2025-03-31", "2024-04-01", "2024-06-30");
            DataRow r = book.Asset("depmethod_fid=SLM;deprate=10;cost=36500;" + asset);
            book.Run();
            Assert.Equal(dep, C.Dbl(r["depreciation"]), 2);
            Assert.Equal(closing, C.Dbl(r["closingbal"]), 2);
            Assert.Equal(reason, C.Str(r["reasonforzero"]));
            Assert.Equal(discardValue, C.Dbl(r["discardvalue"]), 2);
        }

        static DateTime D(string s)
        {
            return DateTime.ParseExact(s, "yyyy-MM-dd", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// One book's data as DepAsOn's "Others" query returns it (0 assets, 1 adjustments, 2 shift days,
        /// 3 settings, 4 progress, 5 carried amounts) with the output columns CalculateDep adds, and the
        /// period and sub-period CalculateDep resolves; Run hands them to DepCalc.GetDepreciation.
        /// </summary>
        sealed class Book
        {
            public readonly DataSet Ds = new DataSet();
            readonly DateTime from, to, subFrom, subTo;

            static readonly string[] Inputs = { "assetdetail_pid", "asset_fid", "assetcategory_fid", "parentid", "assettype_fid", "children",
                "purchasedate", "usedate", "cost", "accdep", "opening", "subperiodopening", "depmethod_fid", "deprate", "doubleshiftdeprate",
                "tripleshiftdeprate", "addldeprate", "totalWorkingDays", "days180dep", "days180deprate", "CalcOnExpiry", "estimatedlifeexpirydate",
                "residualvalue", "residualtype", "cat_residualvalue", "cat_residualtype", "assetsalevalue", "assetsaledate", "assetdiscarddate",
                "isnotprorata", "isnotproratacategory", "noprorataBlock", "noprorataBlock_Month", "ownershiptype_fid", "defaultdeprate",
                "overrideleasemethod", "leasedate", "quantitywisedepr", "quantity", "writeoffbelowlimit", "writeoffwdvpercent",
                "writeoffwdvpercentForSLMOnly", "considerresidualwriteoff", "impstatus1", "impstatus2", "inwardtype_fid" };

            public Book(string settings, string from, string to, string subFrom, string subTo)
            {
                this.from = D(from); this.to = D(to); this.subFrom = D(subFrom); this.subTo = D(subTo);
                Context();
                AppManager.DatabaseEngine = "mysql";

                DataTable assets = Ds.Tables.Add();
                foreach (string c in Inputs) assets.Columns.Add(c, c.EndsWith("date") ? typeof(DateTime) : typeof(object));
                // as CalculateDep adds them
                foreach (string c in new[] { "openingbal", "costadd", "assetcostact", "discardvalue", "depreciation", "depdouble", "deptriple",
                    "depaddl", "writeoff", "valueadj", "depadj", "closingbal" }) assets.Columns.Add(c, typeof(double));
                assets.Columns.Add("daysinuse", typeof(int));
                foreach (string c in new[] { "progcost", "progdep", "actualval", "totaldep", "actopn", "pl" }) assets.Columns.Add(c, typeof(double));
                assets.Columns.Add("monthsinuse", typeof(int));
                assets.Columns.Add("reasonforzero");
                assets.Columns.Add("useStartDate", typeof(DateTime));
                assets.Columns.Add("useEndDate", typeof(DateTime));
                assets.Columns.Add("openingperiod", typeof(DateTime));

                Table("assetdetail_fid", typeof(int), "assetwriteoffvalue", typeof(double), "assetwriteoffdate", typeof(DateTime), "type", typeof(string));
                Table("assetdetail_fid", typeof(int), "shiftdate", typeof(DateTime), "shiftused", typeof(int));
                DataTable set = Table("365days", typeof(int), "isseasonal", typeof(int), "RoundOff", typeof(int), "openingperiod", typeof(DateTime),
                    "CalcType", typeof(string), "ExcPurch", typeof(int), "ExcDiscard", typeof(int), "ExcLease", typeof(int), "ExcSale", typeof(int),
                    "ExcSplit", typeof(int), "lessthan15days", typeof(int), "saveDeprDays", typeof(int));
                DataRow s = set.NewRow();
                foreach (DataColumn c in set.Columns) if (c.DataType == typeof(int)) s[c] = 0;
                s["openingperiod"] = D("2016-04-01");
                Fill(s, settings);
                set.Rows.Add(s);
                Table("assetdetail_fid", typeof(int), "progcost", typeof(double), "progdep", typeof(double));
                DataTable amounts = Table("assetdetail_pid", typeof(int), "AssetCost", typeof(double), "AssetCostPeriodWise", typeof(double),
                    "headcompcost", typeof(double), "DependentAssetOpeningBal", typeof(double), "DependentAssetCostAdd", typeof(double));
                amounts.PrimaryKey = new[] { amounts.Columns["assetdetail_pid"] };
            }

            DataTable Table(params object[] columns)
            {
                DataTable t = Ds.Tables.Add();
                for (int i = 0; i < columns.Length; i += 2) t.Columns.Add((string)columns[i], (Type)columns[i + 1]);
                return t;
            }

            static void Fill(DataRow r, string values)
            {
                foreach (string pair in values.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    int eq = pair.IndexOf('=');
                    string name = pair.Substring(0, eq), value = pair.Substring(eq + 1);
                    r[name] = r.Table.Columns[name].DataType == typeof(DateTime) ? (object)D(value) : value;
                }
            }

            /// <summary>An asset (SLM, cost 100000, bought and used on the sub-period's first day) with the given
            /// values; "adjust=T yyyy-MM-dd value" adds an adjustment, "headcompcost=x" its carried amounts row.</summary>
            public DataRow Asset(string values)
            {
                DataTable t = Ds.Tables[0];
                DataRow r = t.NewRow();
                Fill(r, "assetdetail_pid=1;assettype_fid=ind;depmethod_fid=SLM;cost=100000;quantity=1");
                r["purchasedate"] = r["usedate"] = subFrom;
                string own = "", extra = "";
                foreach (string pair in values.Split(';'))
                    if (pair.StartsWith("adjust=") || pair.StartsWith("headcompcost=")) extra = pair; else own += pair + ";";
                Fill(r, own);
                if (own.Contains("usedate=")) r["purchasedate"] = r["usedate"];
                int id = C.Int(r["assetdetail_pid"]);
                string[] x = extra.Substring(extra.IndexOf('=') + 1).Split(' ');
                if (extra.StartsWith("adjust=")) Ds.Tables[1].Rows.Add(id, C.Dbl(x[2]), D(x[1]), x[0]);
                if (extra.StartsWith("headcompcost=")) Ds.Tables[5].Rows.Add(id, -1, -1, C.Dbl(x[0]), 0, 0);
                t.Rows.Add(r);
                return r;
            }

            public void Shift(DateTime day, int used)
            {
                Ds.Tables[2].Rows.Add(1, day, used);
            }

            /// <summary>What CalculateDep leaves before it calls GetDepreciation.</summary>
            public void Load()
            {
                DepCalc.InitialiseVariables();
                const BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Static;
                typeof(DepCalc).GetField("DsDep", flags).SetValue(null, Ds);
                typeof(DepCalc).GetField("DtFrom", flags).SetValue(null, from);
                typeof(DepCalc).GetField("DtTo", flags).SetValue(null, to);
                typeof(DepCalc).GetField("SubDtFrom", flags).SetValue(null, subFrom);
                typeof(DepCalc).GetField("SubDtTo", flags).SetValue(null, subTo);
            }

            public DataRow Run()
            {
                Load();
                return DepCalc.GetDepreciation().Rows[0];
            }
        }
    }
}
