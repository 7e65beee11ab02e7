extern alias wizard;

using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Security;
using System.Text;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Xunit;
using Linking = wizard::Fams_Control_Panel.Linking;
using WizardSheetNames = wizard::SheetNames;

namespace AssetExpert.Tests
{
    /// <summary>
    /// All tests in this collection share one WinForms thread, Application.OpenForms, the thread
    /// culture and the static Linking.connection. They must not run alongside each other.
    /// </summary>
    [CollectionDefinition("wizard", DisableParallelization = true)]
    public class WizardCollection
    {
    }

    /// <summary>
    /// The import wizard (001) against the MariaDB of the start script: each import type goes
    /// through Linking's own steps (connect, type, workbook, mapping, Validate, Finish) on a
    /// workbook written here, then the rows are looked up in the database.
    /// </summary>
    [Collection("wizard")]
    public class ImportWizardTests
    {
        [Fact]
        public void Masters_import_inserts_the_names_and_flags_them_on_reimport()
        {
            string tag = Db.Tag();
            // Two rows are written, so the re-import below meets two names that already exist.
            string book = Xlsx.Write("Locations", new[] { "Location Name" }, new[] { "Loc A " + tag }, new[] { "Loc B " + tag });
            using (Wizard w = new Wizard())
            {
                w.Connect();
                w.ChooseType("rdoMasters", "Add", "Location Name");
                w.Map(book);
                w.Validate();
                w.Finish();
                Assert.Equal(2L, Db.Scalar("select count(*) from tbl_location where company_fid=@c and locationname in (@a,@b)", "@c", Db.CompanyId, "@a", "Loc A " + tag, "@b", "Loc B " + tag));

                // The same book goes through again without reconnecting. Both names are now in the
                // company, so both cells turn Wheat and Finish stays disabled.
                w.ChooseType("rdoMasters", "Add", "Location Name");
                w.Map(book);
                w.Validate();
                Assert.Equal(Color.Wheat, w.Colour(0, "Location Name"));
                Assert.Equal(Color.Wheat, w.Colour(1, "Location Name"));
                Assert.False(w.Get<Button>("btnFinish").Enabled);
            }
        }

        /// <summary>
        /// A sheet whose name holds a space, which the provider lists quoted ('New Locations$'), is
        /// listed by its own name, so its rows are read and imported.
        /// </summary>
        [Fact]
        public void Masters_import_reads_a_sheet_whose_name_holds_a_space()
        {
            string tag = Db.Tag();
            string book = Xlsx.Write("New Locations", new[] { "Location Name" }, new[] { "Loc S " + tag });
            // The listed item's Value is the bare sheet name, without quotes or the trailing $.
            Assert.Equal(new[] { "New Locations" }, new WizardSheetNames().ExcelSheetNames(book).Select(i => i.Value).ToArray());
            using (Wizard w = new Wizard())
            {
                w.Connect();
                w.ChooseType("rdoMasters", "Add", "Location Name");
                w.Map(book);
                w.Validate();
                w.Finish();
                Assert.Equal(1L, Db.Scalar("select count(*) from tbl_location where company_fid=@c and locationname=@a", "@c", Db.CompanyId, "@a", "Loc S " + tag));
            }
        }

        [Fact]
        public void Vendor_master_import_keeps_its_address_details()
        {
            string tag = Db.Tag();
            string book = Xlsx.Write("Vendors", new[] { "Vendor Name", "Address", "City", "Email" }, new[] { "Vendor " + tag, "1 Main Road", "Pune", "v@example.com" });
            using (Wizard w = new Wizard())
            {
                w.Connect();
                w.ChooseType("rdoMasters", "Add", "Vendor Name");
                w.Map(book);
                w.Validate();
                w.Finish();
            }
            DataTable dt = Db.Table("select address, city, email from tbl_assetvouchervendor where company_fid=@c and assetvouchervendorname=@n", "@c", Db.CompanyId, "@n", "Vendor " + tag);
            Assert.Equal(1, dt.Rows.Count);
            Assert.Equal("Pune", dt.Rows[0]["city"]);
            Assert.Equal("v@example.com", dt.Rows[0]["email"]);
        }

        [Fact]
        public void Asset_import_creates_asset_details_and_cost_per_book()
        {
            string tag = Db.Tag();
            Masters m = Masters.Make(tag);
            string code = "AST-" + tag;
            string book = Xlsx.Write("Assets", Masters.AssetHeader, m.AssetRow(code, "Lathe " + tag, "1500"));
            using (Wizard w = new Wizard())
            {
                w.Connect();
                w.ChooseType("rdoAssets", "Add");
                w.Map(book);
                w.Validate();
                w.Finish();
            }
            DataTable dt = Db.Table("select d.assetdetail_pid, d.assetdetaildescription, a.location_fid, d.purchasedate from tbl_assetdetails d join tbl_assets a on a.asset_pid=d.asset_fid where d.company_fid=@c and d.assetcode=@code", "@c", Db.CompanyId, "@code", code);
            Assert.Equal(1, dt.Rows.Count);
            Assert.Equal("Lathe " + tag, dt.Rows[0]["assetdetaildescription"]);
            Assert.Equal((long)m.LocationId, Convert.ToInt64(dt.Rows[0]["location_fid"]));
            // Under en-IN, "01/04/2020" reads as 1 April.
            Assert.Equal(new DateTime(2020, 4, 1), Convert.ToDateTime(dt.Rows[0]["purchasedate"]));
            object costs = Db.Scalar("select count(*) from tbl_assetcost where assetdetail_fid=@id and cost=1500", "@id", dt.Rows[0]["assetdetail_pid"]);
            // Every book in use gets one cost row at the sheet's cost.
            Assert.Equal(Db.Scalar("select count(*) from tbl_bookcompanywise where company_fid=@c and inuse=1", "@c", Db.CompanyId), costs);
        }

        [Fact]
        public void Voucher_import_adds_the_voucher_to_the_asset_and_flags_it_on_reimport()
        {
            string tag = Db.Tag();
            Masters m = Masters.Make(tag);
            long asset = m.Asset("VCH-" + tag);
            string book = Xlsx.Write("Vouchers", new[] { "Asset Code", "Vendor Name", "Voucher Date", "Bill No.", "Amount" }, new[] { "VCH-" + tag, m.Vendor, "05/04/2020", "B-" + tag, "1200.50" });
            using (Wizard w = new Wizard())
            {
                w.Connect();
                w.ChooseType("rdoVoucher", "Add");
                w.Map(book);
                w.Validate();
                w.Finish();
                // These checks sit inside the using because the re-import below needs the same
                // window.
                DataTable dt = Db.Table("select voucheramount, voucherdate, vouchervendor_fid from tbl_assetvouchers where assetdetail_fid=@a and voucherbillno=@b", "@a", asset, "@b", "B-" + tag);
                Assert.Equal(1, dt.Rows.Count);
                Assert.Equal(1200.5, Convert.ToDouble(dt.Rows[0]["voucheramount"]));
                Assert.Equal(new DateTime(2020, 4, 5), Convert.ToDateTime(dt.Rows[0]["voucherdate"]));
                Assert.Equal(m.VendorId, Convert.ToInt64(dt.Rows[0]["vouchervendor_fid"]));

                w.ChooseType("rdoVoucher", "Add");
                w.Map(book);
                w.Validate();
                // The voucher's bill number is what marks the re-imported row as already present.
                Assert.Equal(Color.Wheat, w.Colour(0, "Bill No."));
                Assert.False(w.Get<Button>("btnFinish").Enabled);
            }
        }

        [Fact]
        public void Udf_import_stores_the_value_for_the_asset()
        {
            string tag = Db.Tag();
            Masters m = Masters.Make(tag);
            long asset = m.Asset("UDF-" + tag);
            // "Asset code" has a lower-case c, and the automatic mapping still accepts it.
            string book = Xlsx.Write("Udf", new[] { "Asset code", "Udf Name", "Udf Data" }, new[] { "UDF-" + tag, m.Udf, "blue" });
            using (Wizard w = new Wizard())
            {
                w.Connect();
                w.ChooseType("rdoUdf", "Add");
                w.Map(book);
                w.Validate();
                w.Finish();
            }
            Assert.Equal("blue", Db.Scalar("select udfdata from tbl_udfdetails where assetdetail_fid=@a and udf_fid=@u", "@a", asset, "@u", m.UdfId));
        }

        [Fact]
        public void Asset_breakup_import_stores_the_cost_lines()
        {
            string tag = Db.Tag();
            Masters m = Masters.Make(tag);
            long asset = m.Asset("BRK-" + tag);
            string book = Xlsx.Write("Breakup", new[] { "Asset Code", "Cost Breakup Details", "Amount" }, new[] { "BRK-" + tag, "Freight", "250" }, new[] { "BRK-" + tag, "Installation", "750" });
            using (Wizard w = new Wizard())
            {
                w.Connect();
                w.ChooseType("rdoAssetBreakup", "Add");
                w.Map(book);
                w.Validate();
                w.Finish();
            }
            Assert.Equal(1000.0, Convert.ToDouble(Db.Scalar("select sum(amount) from tbl_assetcostbreakup where assetdetail_fid=@a", "@a", asset)));
        }

        [Fact]
        public void Asset_breakup_import_keeps_the_backslash_and_quote_of_a_detail()
        {
            string tag = Db.Tag();
            Masters m = Masters.Make(tag);
            long asset = m.Asset("BRQ-" + tag);
            // A verbatim string, so the backslash reaches the sheet as one character.
            string detail = @"Freight Pune\Mumbai, O'Neil";
            string book = Xlsx.Write("Breakup", new[] { "Asset Code", "Cost Breakup Details", "Amount" }, new[] { "BRQ-" + tag, detail, "250" });
            using (Wizard w = new Wizard())
            {
                w.Connect();
                w.ChooseType("rdoAssetBreakup", "Add");
                w.Map(book);
                w.Validate();
                w.Finish();
            }
            Assert.Equal(detail, Db.Scalar("select details from tbl_assetcostbreakup where assetdetail_fid=@a", "@a", asset));
        }

        [Fact]
        public void Work_in_progress_import_sets_use_date_type_and_logs_the_change()
        {
            string tag = Db.Tag();
            Masters m = Masters.Make(tag);
            long asset = m.Asset("WIP-" + tag);
            // Only Book2 is named, so only Book2's use date moves.
            string book = Xlsx.Write("Wip", new[] { "Asset Code", "Change Date", "New Use Date", "New Asset Type", "Remark", "Book Name" }, new[] { "WIP-" + tag, "10/05/2020", "15/05/2020", "Head Asset", "ready " + tag, "Book2" });
            using (Wizard w = new Wizard())
            {
                w.Connect();
                w.ChooseType("rdoWip", "Add");
                w.Map(book);
                w.Validate();
                w.Finish();
            }
            // "Head Asset" is stored as the id "head"; Asset() started the row as 'wip'.
            Assert.Equal("head", Db.Scalar("select assettype_fid from tbl_assetdetails where assetdetail_pid=@a", "@a", asset));
            Assert.Equal(new DateTime(2020, 5, 15), Convert.ToDateTime(Db.Scalar("select usedate from tbl_assetcost where assetdetail_fid=@a and book_fid='Book2'", "@a", asset)));
            // The other book keeps the 01/04/2020 set by Asset().
            Assert.Equal(new DateTime(2020, 4, 1), Convert.ToDateTime(Db.Scalar("select usedate from tbl_assetcost where assetdetail_fid=@a and book_fid='Book1'", "@a", asset)));
            // The change date and remark go to the status log, not to the asset.
            Assert.Equal(new DateTime(2020, 5, 10), Convert.ToDateTime(Db.Scalar("select changedate from tbl_wipstatus where assetdetail_fid=@a and description=@d", "@a", asset, "@d", "ready " + tag)));
        }

        [Fact]
        public void Depreciation_import_writes_the_balances_of_the_sub_period()
        {
            string tag = Db.Tag();
            Masters m = Masters.Make(tag);
            long asset = m.Asset("DEP-" + tag);
            long period = Db.PeriodId("Book2");
            long subperiod = Db.SubPeriodId(period);
            Db.Insert("insert into tbl_assetrates(assetdetail_fid, period_fid, book_fid, defaultdeprate, depmethod_fid, deprate, defaultshift, defaultwriteoff, company_fid) values (@a, @p, 'Book2', 0, 'SLM', 10, 1, 1, @c)", "@a", asset, "@p", period, "@c", Db.CompanyId);
            string book = Xlsx.Write("Dep", new[] { "Asset Code", "Asset Description", "Opening Balance", "Depreciation", "Closing Balance" }, new[] { "DEP-" + tag, "DEP-" + tag, "1000", "100", "900" });
            using (Wizard w = new Wizard())
            {
                w.Connect();
                w.ChooseDepreciation("Book2", period, subperiod);
                w.Map(book);
                w.Validate();
                w.Finish();
            }
            DataTable dt = Db.Table("select openingbal, depreciation, closingbal from tbl_assetdetailbalances where assetdetail_fid=@a and book_fid='Book2' and period_fid=@p and subperiod_fid=@s", "@a", asset, "@p", period, "@s", subperiod);
            Assert.Equal(1, dt.Rows.Count);
            Assert.Equal(1000.0, Convert.ToDouble(dt.Rows[0]["openingbal"]));
            Assert.Equal(100.0, Convert.ToDouble(dt.Rows[0]["depreciation"]));
            Assert.Equal(900.0, Convert.ToDouble(dt.Rows[0]["closingbal"]));
        }

        [Fact]
        public void Depreciation_import_reports_an_asset_without_rates_for_the_book_and_writes_the_next_row()
        {
            string tag = Db.Tag();
            Masters m = Masters.Make(tag);
            // DPX has no rate row for Book2; DPY gets one below.
            m.Asset("DPX-" + tag);
            long asset = m.Asset("DPY-" + tag);
            long period = Db.PeriodId("Book2");
            long subperiod = Db.SubPeriodId(period);
            Db.Insert("insert into tbl_assetrates(assetdetail_fid, period_fid, book_fid, defaultdeprate, depmethod_fid, deprate, defaultshift, defaultwriteoff, company_fid) values (@a, @p, 'Book2', 0, 'SLM', 10, 1, 1, @c)", "@a", asset, "@p", period, "@c", Db.CompanyId);
            string[] header = { "Asset Code", "Asset Description", "Opening Balance", "Depreciation", "Closing Balance" };
            string book = Xlsx.Write("Dep", header, new[] { "DPX-" + tag, "DPX-" + tag, "1000", "100", "900" }, new[] { "DPY-" + tag, "DPY-" + tag, "1000", "100", "900" });
            using (Wizard w = new Wizard())
            {
                w.Connect();
                w.ChooseDepreciation("Book2", period, subperiod);
                w.Map(book);
                w.Validate();
                // Cleared so that only the dialogs of this Finish are searched.
                w.Dialogs.Clear();
                // Click is used instead of Finish(), which demands the "successfully imported"
                // message that this test does not require.
                w.Click("btnFinish_Click");
                Assert.True(w.Dialogs.Any(d => d.Contains("DPX-" + tag)), "the row without rates is not reported: " + string.Join(" / ", w.Dialogs));
            }
            // The reported row does not stop the next row from being written.
            Assert.Equal(900.0, Convert.ToDouble(Db.Scalar("select closingbal from tbl_assetdetailbalances where assetdetail_fid=@a and book_fid='Book2' and period_fid=@p and subperiod_fid=@s", "@a", asset, "@p", period, "@s", subperiod)));
        }

        [Fact]
        public void MSSql_settings_build_a_connection_string_SqlConnection_accepts()
        {
            using (Wizard w = new Wizard())
            {
                // no SQL Server answers here, so the connection itself fails; the string must not
                w.Connect("MSSql");
                Assert.Equal(0, w.Get<TabControl>("tabMain").SelectedIndex);
                // SqlConnection rejects a malformed string when constructed, and Database reads
                // the catalog back out of it.
                System.Data.SqlClient.SqlConnection con = new System.Data.SqlClient.SqlConnection(Linking.connection);
                Assert.Equal(Db.Name, con.Database);
            }
        }

        /// <summary>
        /// One asset sheet with a fault of each kind, validated once; each case reads the colour
        /// the legend gives it.
        /// </summary>
        [Theory]
        [InlineData(1, "Asset Description", "Yellow")]       // required field left empty
        [InlineData(2, "Cenvat Exclude", "Red")]             // not a number
        [InlineData(3, "Purchase Date", "Red")]              // not a dd/MM/yyyy date
        [InlineData(4, "Asset Code", "Green")]               // duplicate within the sheet
        [InlineData(5, "Asset Code", "Green")]
        [InlineData(6, "Asset Code", "Wheat")]               // already in the database
        [InlineData(7, "Asset Code", "LightSteelBlue")]      // longer than 45 characters
        [InlineData(0, "Asset Code", "White")]
        public void Validation_colours_each_bad_cell_as_the_legend_says(int row, string column, string colour)
        {
            // All cases read one shared validation run; the row is the grid row index.
            Assert.Equal(Color.FromName(colour), RuleSheet.Value.Colour(row, column));
        }

        /// <summary>
        /// The sheet is built and validated once, on first use. Grid rows: 0 OK, 1 no description,
        /// 2 bad number, 3 bad date, 4 and 5 duplicates, 6 already in the database, 7 a code that
        /// is too long.
        /// </summary>
        private static readonly Lazy<Validated> RuleSheet = new Lazy<Validated>(() =>
        {
            string tag = Db.Tag();
            Masters m = Masters.Make(tag);
            // This makes row 6's code already exist.
            m.Asset("OLD-" + tag);
            List<string[]> rows = new List<string[]>();
            rows.Add(m.AssetRow("OK-" + tag, "good", "100"));
            rows.Add(m.AssetRow("NODESC-" + tag, "", "100"));
            // AssetRow's third argument fills "Cenvat Exclude", so "abc" lands there.
            rows.Add(m.AssetRow("NUM-" + tag, "bad cost", "abc"));
            string[] date = m.AssetRow("DATE-" + tag, "bad date", "100");
            // 2020.13.45 is not a dd/MM/yyyy date.
            date[Array.IndexOf(Masters.AssetHeader, "Purchase Date")] = "2020.13.45";
            rows.Add(date);
            // The two identical codes are expected to both turn Green.
            rows.Add(m.AssetRow("DUP-" + tag, "twice", "100"));
            rows.Add(m.AssetRow("DUP-" + tag, "twice", "100"));
            rows.Add(m.AssetRow("OLD-" + tag, "exists", "100"));
            // 46 characters is one over the 45 limit.
            rows.Add(m.AssetRow(new string('L', 46), "long code", "100"));
            string book = Xlsx.Write("Assets", Masters.AssetHeader, rows.ToArray());
            using (Wizard w = new Wizard())
            {
                w.Connect();
                w.ChooseType("rdoAssets", "Add");
                w.Map(book);
                w.Validate();
                // The colours are copied before the using closes and disposes the window.
                return new Validated(w);
            }
        });

        /// <summary>The cell colours a validation left, kept after the wizard is closed.</summary>
        private sealed class Validated
        {
            private readonly Dictionary<string, Color> colours = new Dictionary<string, Color>();

            public Validated(Wizard w)
            {
                DataGridView grid = w.Get<DataGridView>("dgData");
                for (int r = 0; r < grid.Rows.Count; r++)
                {
                    foreach (DataGridViewColumn c in grid.Columns)
                    {
                        // Keys are "row|column" with the column lower-cased. A missing row or
                        // column throws KeyNotFoundException.
                        colours[r + "|" + c.Name.ToLowerInvariant()] = grid.Rows[r].Cells[c.Index].Style.BackColor;
                    }
                }
            }

            public Color Colour(int row, string column)
            {
                Color c = colours[row + "|" + column.ToLowerInvariant()];
                // An unset BackColor is read as White. Rebuilding from the name makes a known
                // colour compare equal to Color.FromName: Color equality also weighs the name and
                // known-colour state, not only ARGB.
                return c.IsEmpty ? Color.White : Color.FromName(c.Name);
            }
        }
    }

    /// <summary>
    /// Drives one Linking window the way a user would: fills its controls and presses its
    /// buttons (their handlers), answering every message box and error list it opens with Yes.
    /// </summary>
    internal sealed class Wizard : IDisposable
    {
        /// <summary>
        /// Linking's controls and handlers are not public, so non-public members must be reachable.
        /// </summary>
        private const BindingFlags Member = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        private readonly Linking form;
        private readonly System.Windows.Forms.Timer answer;
        public readonly List<string> Dialogs = new List<string>();

        public Wizard()
        {
            Display.Ensure();
            // the wizard reads the sheet's dd/MM/yyyy dates in the machine's culture (Indian)
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-IN");
            form = new Linking();
            form.Show();
            answer = new System.Windows.Forms.Timer();
            answer.Interval = 50;
            // A WinForms timer ticks on the UI thread, and the modal loop of a dialog still
            // dispatches it. That is how dialogs opened inside a handler get answered.
            answer.Tick += delegate
            {
                // The collection is copied first, because closing a form changes OpenForms during
                // the loop.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (f != form && f.Visible)
                    {
                        // The message text is read from msgbox_text, or else errorlist. When
                        // neither field exists, the window title is used.
                        FieldInfo text = f.GetType().GetField("msgbox_text", Member) ?? f.GetType().GetField("errorlist", Member);
                        Dialogs.Add(text != null ? Convert.ToString(text.GetValue(f)) : f.Text);
                        // Setting DialogResult on a modal form closes it with that answer.
                        f.DialogResult = DialogResult.Yes;
                    }
                }
            };
            answer.Start();
            // This lets the shown form finish loading before the first step.
            Application.DoEvents();
        }

        public T Get<T>(string field)
        {
            // A misspelt name fails with NullReferenceException, because GetField returns null.
            return (T)typeof(Linking).GetField(field, Member).GetValue(form);
        }

        public void Click(string handler)
        {
            try
            {
                // The handler is called as a click would call it, with the form as sender. This
                // happens even when the button is disabled.
                typeof(Linking).GetMethod(handler, Member).Invoke(form, new object[] { form, EventArgs.Empty });
            }
            catch (TargetInvocationException e)
            {
                // The reflection wrapper is unwrapped, and the dialogs seen so far are added to
                // the message.
                throw new InvalidOperationException(handler + " failed; dialogs: " + string.Join(" / ", Dialogs), e.InnerException);
            }
            // Messages posted by the handler are processed before the next step.
            Application.DoEvents();
        }

        /// <summary>Step 1: the settings page, then Next.</summary>
        public void Connect(string dbtype = "MySql")
        {
            // Db.Server may end in ";port=…", which only the MySql setting gets.
            Get<TextBox>("txtServerName").Text = dbtype == "MySql" ? Db.Server : "127.0.0.1";
            Get<ComboBox>("cboDBType").SelectedItem = dbtype;
            Get<TextBox>("txtUserName").Text = Db.User;
            Get<TextBox>("txtPassword").Text = Db.Password;
            Get<ComboBox>("cboDBName").Text = Db.Name;
            Click("btnNextSettings_Click");
            // Only MySql must reach the next tab; other engines may stay here.
            Assert.True(Get<TabControl>("tabMain").SelectedIndex == 1 || dbtype != "MySql", "not connected: " + string.Join(" / ", Dialogs));
        }

        /// <summary>Step 2: company, mode and import type (and which master), then Next.</summary>
        public void ChooseType(string radio, string mode, string master = null)
        {
            // The tab is selected directly, so a second import can reuse the connection without
            // redoing the settings page.
            Get<TabControl>("tabMain").SelectTab(1);
            ComboBox company = Get<ComboBox>("cboCompanyName");
            company.SelectedValue = Convert.ToInt32(Db.CompanyId);
            Get<ComboBox>("cboMode").SelectedItem = mode;
            Get<RadioButton>(radio).Checked = true;
            if (master != null)
            {
                ComboBox masters = Get<ComboBox>("cboMasters");
                // FindStringExact gives -1 when no entry matches exactly, which leaves no master
                // selected.
                masters.SelectedIndex = masters.FindStringExact(master);
            }
            Click("btnNextType_Click");
            Assert.True(Get<TabControl>("tabMain").SelectedIndex == 2, "type not accepted: " + string.Join(" / ", Dialogs));
        }

        /// <summary>Step 2 for depreciation: company, then the type, book, period and sub period.</summary>
        public void ChooseDepreciation(string book, long period, long subperiod)
        {
            Get<TabControl>("tabMain").SelectTab(1);
            Get<ComboBox>("cboCompanyName").SelectedValue = Convert.ToInt32(Db.CompanyId);
            Get<RadioButton>("rdoAssetDepreciation").Checked = true;
            Get<ComboBox>("cboBook").SelectedValue = book;
            Get<ComboBox>("cboDepYear").SelectedValue = Convert.ToInt32(period);
            Get<ComboBox>("cboSubperiod").SelectedValue = Convert.ToInt32(subperiod);
            Get<ComboBox>("cboMode").SelectedItem = "Add";
            Click("btnNextType_Click");
            Assert.True(Get<TabControl>("tabMain").SelectedIndex == 2, "type not accepted: " + string.Join(" / ", Dialogs));
        }

        /// <summary>
        /// Steps 3 and 4: the workbook as the Browse button loads it (path and sheet list), Next,
        /// the automatic mapping, Next.
        /// </summary>
        public void Map(string workbook)
        {
            Get<TextBox>("txtFilePath").Text = workbook;
            ComboBox sheets = Get<ComboBox>("cboSheets");
            // The sheet list is filled as Browse fills it, without opening a file dialog.
            sheets.Items.Clear();
            sheets.Items.AddRange(new WizardSheetNames().ExcelSheetNames(workbook));
            sheets.SelectedIndex = 0;
            Click("btnNextXls_Click");
            Click("btnNextMatch_Click");
            // Two Nexts from the workbook tab must land on tab 4.
            Assert.True(Get<TabControl>("tabMain").SelectedIndex == 4, "mapping not accepted: " + string.Join(" / ", Dialogs));
        }

        /// <summary>Step 5: Validate.</summary>
        public void Validate()
        {
            Click("btnValidate_Click");
        }

        /// <summary>Step 5: Finish, which must end in the success question.</summary>
        public void Finish()
        {
            // Click would run the handler even on a disabled button, so Enabled is checked first.
            // The message lists the coloured cells.
            Assert.True(Get<Button>("btnFinish").Enabled, "validation failed: " + string.Join(" / ", Dialogs) + Cells());
            // Cleared so the success search sees only this Finish's dialogs.
            Dialogs.Clear();
            Click("btnFinish_Click");
            Assert.True(Dialogs.Any(d => d.Contains("successfully imported")), "import failed: " + string.Join(" / ", Dialogs));
        }

        public Color Colour(int row, string column)
        {
            return Get<DataGridView>("dgData").Rows[row].Cells[column].Style.BackColor;
        }

        /// <summary>The coloured cells with their tooltips, for a failure message.</summary>
        private string Cells()
        {
            StringBuilder sb = new StringBuilder();
            DataGridView grid = Get<DataGridView>("dgData");
            foreach (DataGridViewRow r in grid.Rows)
            {
                foreach (DataGridViewCell c in r.Cells)
                {
                    // An empty BackColor means the cell was never styled.
                    if (!c.Style.BackColor.IsEmpty && c.Style.BackColor != Color.White)
                    {
                        sb.Append(" [" + r.Index + "," + grid.Columns[c.ColumnIndex].Name + "=" + c.Value + ": " + c.Style.BackColor.Name + " " + c.ToolTipText + "]");
                    }
                }
            }
            return sb.ToString();
        }

        public void Dispose()
        {
            // The timer stops first, so no tick runs while the form is closing.
            answer.Stop();
            form.Close();
            form.Dispose();
            // This lets the close and dispose messages run before the next test.
            Application.DoEvents();
        }
    }

    /// <summary>An X display for the WinForms window: the caller's, or a private Xvfb.</summary>
    internal static class Display
    {
        private static Process xvfb;

        public static void Ensure()
        {
            // The display is reused when DISPLAY is already set (including by this method) or a
            // server was started earlier.
            if (!string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DISPLAY")) || xvfb != null)
            {
                return;
            }
            // Search starts at :91 and skips any display that already has a socket or lock file.
            int n = 91;
            while (File.Exists("/tmp/.X11-unix/X" + n) || File.Exists("/tmp/.X" + n + "-lock"))
            {
                n++;
            }
            // the server lives as long as this test process: a shell waits for the process to end
            // and then stops it
            string watch = "Xvfb :" + n + " -screen 0 1280x1024x24 -nolisten tcp & x=$!; while kill -0 " + Process.GetCurrentProcess().Id + " 2>/dev/null; do sleep 1; done; kill $x";
            xvfb = Process.Start(new ProcessStartInfo("sh", "-c \"" + watch + "\"") { UseShellExecute = false });
            // The wait is at most 100 × 100 ms = 10 s for the socket. DISPLAY is set even if it
            // never appears.
            for (int i = 0; i < 100 && !File.Exists("/tmp/.X11-unix/X" + n); i++)
            {
                System.Threading.Thread.Sleep(100);
            }
            Environment.SetEnvironmentVariable("DISPLAY", ":" + n);
        }
    }

    /// <summary>
    /// The start script's database (ASSETEXPERT_DB_* as there, ASSETEXPERT_DB_PORT for a server
    /// on another port of 127.0.0.1) and its first company, with an opening period for its books.
    /// </summary>
    internal static class Db
    {
        /// <summary>
        /// The port is appended to the server value: port 3307 gives "…;port=3307" inside
        /// "server=".
        /// </summary>
        public static readonly string Server = "127.0.0.1" + (Environment.GetEnvironmentVariable("ASSETEXPERT_DB_PORT") != null ? ";port=" + Environment.GetEnvironmentVariable("ASSETEXPERT_DB_PORT") : "");
        public static readonly string Name = Environment.GetEnvironmentVariable("ASSETEXPERT_DB_NAME") ?? "assetexpert";
        public static readonly string User = Environment.GetEnvironmentVariable("ASSETEXPERT_DB_USER") ?? "assetexpert";
        public static readonly string Password = Environment.GetEnvironmentVariable("ASSETEXPERT_DB_PASS") ?? "assetexpert";
        /// <summary>
        /// This runs once per test process: the first company's id and its opening periods.
        /// </summary>
        private static readonly Lazy<long> company = new Lazy<long>(() =>
        {
            long c = Convert.ToInt64(Scalar("select min(company_pid) from tbl_company"));
            // the asset sheets buy on 01/04/2020: an opening period 2020-21 for each book in use
            Insert("insert into tbl_periods(book_fid, company_fid, opening, periodfrom, periodto, numberofdays) select b.book_fid, @c, 1, '2020-04-01', '2021-03-31', 365 from tbl_bookcompanywise b"
                + " where b.company_fid=@c and b.inuse=1 and not exists (select 1 from tbl_periods p where p.company_fid=@c and p.book_fid=b.book_fid and p.periodfrom<='2020-04-01' and p.periodto>='2020-04-01')", "@c", c);
            return c;
        });

        public static long CompanyId
        {
            get { return company.Value; }
        }

        public static long PeriodId(string book)
        {
            // With no period found, Scalar returns null and Convert.ToInt64 gives 0.
            return Convert.ToInt64(Scalar("select period_pid from tbl_periods where company_fid=@c and book_fid=@b and periodfrom='2020-04-01'", "@c", CompanyId, "@b", book));
        }

        /// <summary>The whole year as one sub period of the period.</summary>
        public static long SubPeriodId(long period)
        {
            object id = Scalar("select subperiod_pid from tbl_subperiods where period_fid=@p and subperiodfrom='2020-04-01'", "@p", period);
            // An existing sub period is reused; otherwise the new row's auto-increment id is
            // returned.
            return id != null ? Convert.ToInt64(id) : Insert("insert into tbl_subperiods(company_fid, period_fid, subperiodfrom, subperiodto) values (@c, @p, '2020-04-01', '2021-03-31')", "@c", CompanyId, "@p", period);
        }

        /// <summary>A suffix that keeps one run's names apart from the last run's.</summary>
        public static string Tag()
        {
            // The suffix is eight hex characters.
            return Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        private static MySqlCommand Command(MySqlConnection con, string sql, object[] args)
        {
            MySqlCommand cmd = new MySqlCommand(sql, con);
            // args alternate name and value. A trailing unpaired element is ignored.
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                cmd.Parameters.AddWithValue((string)args[i], args[i + 1]);
            }
            return cmd;
        }

        private static MySqlConnection Open()
        {
            // Allow Zero Datetime lets zero dates be read instead of failing the read.
            MySqlConnection con = new MySqlConnection("server=" + Server + ";database=" + Name + ";uid=" + User + ";pwd=" + Password + ";Allow Zero Datetime=true;");
            con.Open();
            return con;
        }

        public static object Scalar(string sql, params object[] args)
        {
            using (MySqlConnection con = Open())
            {
                // Returns null for no row and DBNull for a NULL value.
                return Command(con, sql, args).ExecuteScalar();
            }
        }

        public static long Insert(string sql, params object[] args)
        {
            using (MySqlConnection con = Open())
            {
                MySqlCommand cmd = Command(con, sql, args);
                cmd.ExecuteNonQuery();
                // For an insert…select of several rows, this is the id of the first row.
                return cmd.LastInsertedId;
            }
        }

        public static DataTable Table(string sql, params object[] args)
        {
            using (MySqlConnection con = Open())
            {
                DataTable dt = new DataTable();
                new MySqlDataAdapter(Command(con, sql, args)).Fill(dt);
                return dt;
            }
        }
    }

    /// <summary>The masters an asset sheet names, made for one test, and assets on them.</summary>
    internal sealed class Masters
    {
        /// <summary>
        /// Tests index into this order: 6 is "Asset Type", 13 is "Cenvat Exclude", and "Purchase
        /// Date" is found by IndexOf. AssetRow must keep the same positions.
        /// </summary>
        public static readonly string[] AssetHeader = { "Block Name", "Asset Category", "Location Name", "Cost Center", "Custodian Name", "Department Name", "Asset Type", "Inward Type", "Ownership Type", "Asset Code", "Asset Description", "Purchase Date", "Use Date", "Cenvat Exclude", "Quantity" };
        public string Block, Category, Location, CostCenter, Custodian, Department, Vendor, Udf;
        public long LocationId, VendorId, UdfId;

        public static Masters Make(string tag)
        {
            Masters m = new Masters();
            long c = Db.CompanyId;
            m.Block = "Blk " + tag;
            Db.Insert("insert into tbl_block(blockname, company_fid) values (@n, @c)", "@n", m.Block, "@c", c);
            m.Category = "Cat " + tag;
            Db.Insert("insert into tbl_assetcategory(assetcategoryname, assetcategory_ParentId, company_fid) values (@n, 0, @c)", "@n", m.Category, "@c", c);
            m.Location = "Loc " + tag;
            m.LocationId = Db.Insert("insert into tbl_location(locationname, location_ParentId, company_fid) values (@n, 0, @c)", "@n", m.Location, "@c", c);
            m.CostCenter = "CC " + tag;
            Db.Insert("insert into tbl_costcenter(costcentername, costcenter_ParentId, company_fid) values (@n, 0, @c)", "@n", m.CostCenter, "@c", c);
            m.Custodian = "Cust " + tag;
            Db.Insert("insert into tbl_custodian(custodianname, company_fid) values (@n, @c)", "@n", m.Custodian, "@c", c);
            m.Department = "Dept " + tag;
            Db.Insert("insert into tbl_department(departmentname, company_fid) values (@n, @c)", "@n", m.Department, "@c", c);
            m.Vendor = "Vend " + tag;
            m.VendorId = Db.Insert("insert into tbl_assetvouchervendor(assetvouchervendorname, company_fid) values (@n, @c)", "@n", m.Vendor, "@c", c);
            m.Udf = "Colour " + tag;
            m.UdfId = Db.Insert("insert into tbl_udfmaster(fieldname, company_fid) values (@n, @c)", "@n", m.Udf, "@c", c);
            return m;
        }

        public string[] AssetRow(string code, string description, string cost)
        {
            // The cost goes under "Cenvat Exclude". Both dates fall in the 2020-21 period that Db
            // opens.
            return new[] { Block, Category, Location, CostCenter, Custodian, Department, "Head Asset", "Purchase", "Owned", code, description, "01/04/2020", "01/04/2020", cost, "1" };
        }

        /// <summary>An asset already in the database, as the asset import leaves one.</summary>
        public long Asset(string code)
        {
            long c = Db.CompanyId;
            // The asset header row comes first; its id becomes the detail's asset_fid.
            long asset = Db.Insert("insert into tbl_assets(location_fid, assetdescription, company_fid, newAsset) values (@l, '', @c, 1)", "@l", LocationId, "@c", c);
            long detail = Db.Insert("insert into tbl_assetdetails(asset_fid, assettype_fid, assetcode, assetdetaildescription, purchasedate, quantity, company_fid) values (@a, 'wip', @code, @code, '2020-04-01', 1, @c)", "@a", asset, "@code", code, "@c", c);
            // One cost row per book in use, at 1000 with a use date of 01/04/2020.
            Db.Insert("insert into tbl_assetcost(assetdetail_fid, book_fid, cost, accdep, usedate, company_fid) select @d, book_fid, 1000, 0, '2020-04-01', @c from tbl_bookcompanywise where company_fid=@c and inuse=1", "@d", detail, "@c", c);
            return detail;
        }
    }

    /// <summary>A one-sheet .xlsx workbook with text cells, as a user would type them.</summary>
    internal static class Xlsx
    {
        /// <summary>
        /// Turns a zero-based index into column letters: 0 → A, 25 → Z, 26 → AA.
        /// </summary>
        private static string Col(int c)
        {
            string s = "";
            for (c++; c > 0; c = (c - 1) / 26)
            {
                s = (char)('A' + (c - 1) % 26) + s;
            }
            return s;
        }

        public static string Write(string sheet, string[] header, params string[][] rows)
        {
            // A new name each call, so workbooks from parallel or earlier tests never collide.
            string path = Path.Combine(Path.GetTempPath(), "wizard-" + Guid.NewGuid().ToString("N") + ".xlsx");
            List<string[]> all = new List<string[]> { header };
            all.AddRange(rows);
            using (ZipArchive zip = ZipFile.Open(path, ZipArchiveMode.Create))
            {
                Action<string, string> put = (name, text) =>
                {
                    // Each part is written without a byte-order mark, so it begins with the XML
                    // declaration.
                    using (StreamWriter w = new StreamWriter(zip.CreateEntry(name).Open(), new UTF8Encoding(false)))
                    {
                        w.Write(text);
                    }
                };
                const string head = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>";
                const string rel = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
                put("[Content_Types].xml", head + "<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/><Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/><Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/></Types>");
                put("_rels/.rels", head + "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"" + rel + "/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>");
                // The sheet name is escaped, since a name may hold characters XML reserves.
                put("xl/workbook.xml", head + "<workbook xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"" + rel + "\"><sheets><sheet name=\"" + SecurityElement.Escape(sheet) + "\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>");
                put("xl/_rels/workbook.xml.rels", head + "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"" + rel + "/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>");
                StringBuilder x = new StringBuilder(head + "<worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"><sheetData>");
                for (int r = 0; r < all.Count; r++)
                {
                    x.Append("<row r=\"" + (r + 1) + "\">");
                    for (int c = 0; c < all[r].Length; c++)
                    {
                        // Empty cells are left out. Each written cell keeps its reference, so
                        // later cells stay in their own column.
                        if (!string.IsNullOrEmpty(all[r][c]))
                        {
                            // Inline strings need no shared-strings part. Escape covers &, <, >,
                            // quotes and apostrophes in the text.
                            x.Append("<c r=\"" + Col(c) + (r + 1) + "\" t=\"inlineStr\"><is><t>" + SecurityElement.Escape(all[r][c]) + "</t></is></c>");
                        }
                    }
                    x.Append("</row>");
                }
                put("xl/worksheets/sheet1.xml", x.Append("</sheetData></worksheet>").ToString());
            }
            return path;
        }
    }
}
