/*
 * Runs pages built in code through a small in-process ASP.NET host and checks their HTML and the
 * scripts served through WebResource.axd, then checks the WinForms validator on an X display.
 * Worker supplies the request (GET when there is no form body, else a url-encoded POST) and writes
 * the response body into a StringWriter. Execute puts a Worker into an HttpContext, and Get, Post
 * and IncludedScript build on Execute. Post resends an earlier response's hidden fields, so a
 * postback test calls Get on one page instance and then Post on a fresh one. The static
 * constructor sets the application paths before the first request, and EnsureDisplay runs before
 * any WinForms control is made.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Xunit;
using WinForms = System.Windows.Forms;

/// <summary>
/// The libraries 003-006: pages are run in process (ASP.NET under Mono, hosted by a small worker
/// request), the WinForms validator on an X display (a private Xvfb when DISPLAY is unset).
/// </summary>
public class LibraryTests
{
    // ---------- hosting ----------

    class Worker : HttpWorkerRequest
    {
        /// <summary>
        /// A null body marks the request as a GET; the verb, the Content-Type and Content-Length
        /// headers and the entity body all follow from it.
        /// </summary>
        readonly string path; readonly string query; readonly byte[] body; readonly TextWriter output;
        public Worker(string path, string query, string form, TextWriter output)
        { this.path = path; this.query = query; body = form == null ? null : Encoding.UTF8.GetBytes(form); this.output = output; }
        public override string GetUriPath() { return path; }
        public override string GetQueryString() { return query; }
        public override string GetRawUrl() { return path; }
        public override string GetFilePath() { return path; }
        public override string GetAppPath() { return "/"; }
        public override string GetAppPathTranslated() { return AppDir; }
        public override string GetFilePathTranslated() { return MapPath(path); }
        /// <summary>
        /// Leading '~' and '/' are trimmed first, because Path.Combine would return a rooted second
        /// argument unchanged; "/t.aspx" maps to AppDir plus "t.aspx".
        /// </summary>
        public override string MapPath(string virtualPath) { return Path.Combine(AppDir, virtualPath.TrimStart('~', '/')); }
        public override string GetHttpVerbName() { return body == null ? "GET" : "POST"; }
        public override string GetHttpVersion() { return "HTTP/1.1"; }
        public override string GetRemoteAddress() { return "127.0.0.1"; }
        public override int GetRemotePort() { return 0; }
        public override string GetLocalAddress() { return "127.0.0.1"; }
        public override int GetLocalPort() { return 80; }
        /// <summary>
        /// Only Content-Type and Content-Length are given, and only for a POST, so the runtime
        /// parses the body as form fields; every other header is reported missing.
        /// </summary>
        public override string GetKnownRequestHeader(int index)
        {
            if (body != null && index == HeaderContentType) return "application/x-www-form-urlencoded";
            if (body != null && index == HeaderContentLength) return body.Length.ToString();
            return null;
        }
        public override byte[] GetPreloadedEntityBody() { return body; }
        /// <summary>
        /// The whole body is handed over at once through GetPreloadedEntityBody, so no further
        /// reads are made.
        /// </summary>
        public override bool IsEntireEntityBodyIsPreloaded() { return true; }
        /// <summary>
        /// Status and headers are dropped, so the string Execute returns holds only the response
        /// body.
        /// </summary>
        public override void SendStatus(int statusCode, string statusDescription) { }
        public override void SendKnownResponseHeader(int index, string value) { }
        public override void SendUnknownResponseHeader(string name, string value) { }
        /// <summary>
        /// Each chunk the response sends is decoded as UTF-8 and appended to the writer Execute
        /// reads back.
        /// </summary>
        public override void SendResponseFromMemory(byte[] data, int length) { output.Write(Encoding.UTF8.GetString(data, 0, length)); }
        public override void SendResponseFromFile(string filename, long offset, long length) { }
        public override void SendResponseFromFile(IntPtr handle, long offset, long length) { }
        public override void FlushResponse(bool finalFlush) { }
        public override void EndOfRequest() { }
    }

    /// <summary>
    /// One temporary folder, ending in a separator, is shared by every test as the application's
    /// physical root.
    /// </summary>
    static readonly string AppDir = Path.Combine(Path.GetTempPath(), "assetexpert_libtests") + Path.DirectorySeparatorChar;

    /// <summary>
    /// Runs once before any test and stores AppDir as the physical path and "/" as the virtual path
    /// in the app domain data under the keys the hosting runtime looks up.
    /// </summary>
    static LibraryTests()
    {
        Directory.CreateDirectory(AppDir);
        AppDomain.CurrentDomain.SetData(".appPath", AppDir);
        AppDomain.CurrentDomain.SetData(".appVPath", "/");
        AppDomain.CurrentDomain.SetData(".appId", "libtests");
        AppDomain.CurrentDomain.SetData(".hostingVirtualPath", "/");
        // The install directory is taken from the folder of the assembly that defines object.
        AppDomain.CurrentDomain.SetData(".hostingInstallDir", Path.GetDirectoryName(typeof(object).Assembly.Location));
    }

    /// <summary>
    /// Runs one request: HttpContext.Current is set while the handler runs so controls that read it
    /// find this request, and the flush pushes buffered output through SendResponseFromMemory into
    /// sw before it is read.
    /// </summary>
    static string Execute(IHttpHandler handler, string path, string query, string form)
    {
        StringWriter sw = new StringWriter();
        HttpContext ctx = new HttpContext(new Worker(path, query, form, sw));
        HttpContext.Current = ctx;
        handler.ProcessRequest(ctx);
        ctx.Response.Flush();
        HttpContext.Current = null;
        return sw.ToString();
    }

    /// <summary>GET of the page as /t.aspx</summary>
    static string Get(Page page)
    {
        // An empty query and a null form make this a GET of /t.aspx.
        return Execute(page, "/t.aspx", "", null);
    }

    /// <summary>Posts the hidden fields of an earlier answer back to a new instance of the page,
    /// with the given fields set</summary>
    static string Post(Page page, string html, Dictionary<string, string> fields)
    {
        // Hidden fields are collected first and the given fields are written over them, so a
        // caller's value replaces the one the page rendered under the same name.
        Dictionary<string, string> all = new Dictionary<string, string>();
        // Only hidden inputs whose type attribute comes first and whose name comes before value
        // are matched; values are HTML-decoded before being url-encoded again.
        foreach (Match m in Regex.Matches(html, "<input type=\"hidden\"[^>]*?name=\"([^\"]*)\"[^>]*?value=\"([^\"]*)\""))
            all[m.Groups[1].Value] = HttpUtility.HtmlDecode(m.Groups[2].Value);
        foreach (KeyValuePair<string, string> f in fields)
            all[f.Key] = f.Value;
        StringBuilder body = new StringBuilder();
        foreach (KeyValuePair<string, string> f in all)
            body.Append(HttpUtility.UrlEncode(f.Key)).Append('=').Append(HttpUtility.UrlEncode(f.Value)).Append('&');
        return Execute(page, "/t.aspx", "", body.ToString());
    }

    /// <summary>The script the page includes through WebResource.axd, as that handler serves it</summary>
    static string IncludedScript(string html)
    {
        // The src attribute is HTML-encoded in the page, so "&amp;" is decoded back to "&" before
        // its query is split off; an empty match fails the assertion on the next line.
        string src = HttpUtility.HtmlDecode(Regex.Match(html, "src=\"(/WebResource.axd\\?[^\"]*)\"").Groups[1].Value);
        Assert.NotEqual("", src);
        // The resource handler type is not public, so it is found by name in System.Web and
        // created with the non-public constructor allowed.
        IHttpHandler loader = (IHttpHandler)Activator.CreateInstance(
            typeof(HttpContext).Assembly.GetType("System.Web.Handlers.AssemblyResourceLoader"), true);
        return Execute(loader, "/WebResource.axd", src.Substring(src.IndexOf('?') + 1), null);
    }

    /// <summary>
    /// Server controls that post back are placed inside this form, which the page needs to render
    /// them.
    /// </summary>
    static HtmlForm AddForm(Page page)
    {
        HtmlForm form = new HtmlForm();
        form.ID = "form1";
        page.Controls.Add(form);
        return form;
    }

    // ---------- 003 msg ----------

    class MessagePage : Page
    {
        protected override void OnInit(EventArgs e)
        {
            // The message control is added to the form before base.OnInit, and the page is passed
            // to PageInstance.SetPage so the call in OnLoad has a page to write to.
            msg.ActionMessage am = new msg.ActionMessage();
            am.ID = "ActionMessage1";
            AddForm(this).Controls.Add(am);
            PageInstance.SetPage(this);
            base.OnInit(e);
        }

        protected override void OnLoad(EventArgs e)
        {
            // The message is raised after the base load, as a page's own code would.
            base.OnLoad(e);
            // as AddAssetDiscard reports a locked period
            DisplayMessage.ShowMessage(msg.Msg.msgType.Warning, "Period 'Q1' is locked", "");
        }
    }

    [Fact]
    public void ActionMessage_ShowsPageMessageAsBannerScript()
    {
        string html = Get(new MessagePage());

        // The apostrophes of the message come back escaped as \' inside the single-quoted script
        // argument.
        Assert.Contains("msgAddEvent(window, 'load', initMsg);function initMsg(){showActionMessage('Period \\'Q1\\' is locked','alert','ActionMessage1',15000,'RandomDissolve','24');}", html);
        string js = IncludedScript(html);
        Assert.Contains("function showActionMessage(", js);
        Assert.Contains("function hideActMsg(", js);
        Assert.Contains("function msgAddEvent(", js);
        Assert.Contains("function initTimer(", js);
    }

    // ---------- 004 RightsControl ----------

    class RightsPage : Page
    {
        /// <summary>
        /// Created with the page, so a test can register controls on the manager before the request
        /// runs.
        /// </summary>
        public RightsControl.RightsManager Rm = new RightsControl.RightsManager();
        public DataTable Rights;

        protected override void OnInit(EventArgs e)
        {
            HtmlForm form = AddForm(this);
            string[] ids = { "btnSave", "btnDelete", "btnPrint" };
            foreach (string id in ids)
            {
                Button b = new Button();
                b.ID = id;
                // The button text is the ID without "btn", e.g. "btnSave" gives "Save".
                b.Text = id.Substring(3);
                form.Controls.Add(b);
            }
            LinkButton l = new LinkButton();
            l.ID = "lnkEdit";
            l.Text = "Edit";
            form.Controls.Add(l);
            Rm.ID = "RightsManager1";
            form.Controls.Add(Rm);
            base.OnInit(e);
        }

        protected override void OnPreRender(EventArgs e)
        {
            // as the Global control applies the rights of the page's role
            Rm.SetRights(Rights);
            base.OnPreRender(e);
        }
    }

    /// <summary>
    /// Each row string is split on commas into controlid, render and ctltype, so a value can't hold
    /// a comma.
    /// </summary>
    static DataTable RightsTable(params string[] rows)
    {
        DataTable dt = new DataTable();
        dt.Columns.Add("controlid");
        dt.Columns.Add("render");
        dt.Columns.Add("ctltype");
        foreach (string r in rows)
            dt.Rows.Add(r.Split(','));
        return dt;
    }

    [Fact]
    public void RightsManager_HidesAndDisablesButtonsFromRightsTable()
    {
        RightsPage page = new RightsPage();
        page.Rights = RightsTable("btnSave,Disabled,Button", "btnDelete,Hidden,Button", "lnkEdit,Hidden,LinkButton");
        string html = Get(page);

        // Disabled keeps the button in the HTML with a disabled attribute; Hidden drops the
        // control so its ID never appears; btnPrint, absent from the table, stays enabled.
        Assert.Matches("<input type=\"submit\" name=\"btnSave\"[^>]*disabled", html);
        Assert.DoesNotContain("btnDelete", html);
        Assert.DoesNotContain("lnkEdit", html);
        Assert.DoesNotMatch("name=\"btnPrint\"[^>]*disabled", html);
        Assert.Contains("InitRights('RightsManager1','AssignRights.aspx');", html);
        Assert.Contains("RM_Submit();", html);
        string js = IncludedScript(html);
        Assert.Contains("function InitRights(", js);
        Assert.Contains("function RM_Submit(", js);
    }

    [Fact]
    public void RightsManager_RightsPageReadsTheCallingPagesControls()
    {
        // the calling page records its controls that take rights in the manager's field
        RightsPage page = new RightsPage();
        // Registering btnSave before the GET makes the rendered RightsManager1 field carry its ID,
        // text, description, type and display.
        RightsControl.RightsProps save = page.Rm.GetRightsManager(new Button { ID = "btnSave", Text = "Save" });
        save.ApplyRights = true;
        save.Description = "Saves the asset";
        save.ControlVisibility = RightsControl.RightsProps.DisplayType.Disabled;
        string html = Get(page);

        // the rights page gets that field value posted in its own manager
        RightsPage ui = new RightsPage();
        // The field value is taken from the first response and posted unchanged to a fresh page,
        // as the rights page would receive it.
        string value = HttpUtility.HtmlDecode(Regex.Match(html, "name=\"RightsManager1\"[^>]*value=\"([^\"]*)\"").Groups[1].Value);
        Post(ui, html, new Dictionary<string, string> { { "RightsManager1", value } });

        // The calling page was served as /t.aspx, and the manager reports it as "t".
        Assert.Equal("t", ui.Rm.GetCallingPage());
        DataTable dt = ui.Rm.GetControls();
        Assert.Equal(1, dt.Rows.Count);
        Assert.Equal("btnSave|Save|Saves the asset|Button|Disabled",
            string.Join("|", dt.Rows[0]["controlid"], dt.Rows[0]["control"], dt.Rows[0]["description"], dt.Rows[0]["ctltype"], dt.Rows[0]["render"]));
    }

    // ---------- 006 SuperGrid ----------

    class GridPage : Page
    {
        /// <summary>
        /// Grid, extender and toolbar button are fields so tests and handlers can reach them after
        /// the request.
        /// </summary>
        public DataGrid Grid = new DataGrid();
        public SuperGrid.GridExtender Ext = new SuperGrid.GridExtender();
        public Button BtnView = new Button();
        /// <summary>
        /// Bind false skips the data binding in OnLoad, so the postback tests read only what was
        /// posted.
        /// </summary>
        public bool Bind = true;
        public List<string> Log = new List<string>();
        /// <summary>
        /// Runs in OnLoadComplete; the default does nothing.
        /// </summary>
        public Action<GridPage> Handler = delegate { };

        protected override void OnInit(EventArgs e)
        {
            HtmlForm form = AddForm(this);
            Grid.ID = "dgData";
            Grid.DataKeyField = "id";
            Grid.AllowPaging = true;
            // With five rows and two per page there are pages 0, 1 and 2, and the first page
            // renders keys 1 and 2.
            Grid.PageSize = 2;
            form.Controls.Add(Grid);
            BtnView.ID = "btnView";
            form.Controls.Add(BtnView);
            Ext.ID = "GridExtender1";
            SuperGrid.GridProps gp = new SuperGrid.GridProps();
            gp.GridId = "dgData";
            gp.Title = "Assets";
            Ext.Grids.Add(gp);
            // Each event handler only logs its arguments, so tests compare Log with the expected
            // event lines.
            Ext.SortColumn += delegate (SuperGrid.GridProps s, SuperGrid.GridExtender.SortColumnEventArgs a) { Log.Add("sort " + a.GridId + " " + a.SortExpression); };
            Ext.PageIndexChanged += delegate (SuperGrid.GridProps s, SuperGrid.GridExtender.PageIndexChangedEventArgs a) { Log.Add("page " + a.GridId + " " + a.NewPageIndex); };
            Ext.SaveGridData += delegate (SuperGrid.GridProps s, SuperGrid.GridExtender.SaveGridDataEventArgs a)
            {
                // Logs the count of all records and the first cell of the first edited and first
                // deleted record.
                Log.Add("save " + a.GridId + " all " + a.AllRecords.GetLength(0) + " edited " + a.EditedRecords[0, 0] + " deleted " + a.DeletedRecords[0, 0]);
            };
            form.Controls.Add(Ext);
            base.OnInit(e);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!Bind)
                return;
            DataTable dt = new DataTable();
            dt.Columns.Add("id", typeof(int));
            dt.Columns.Add("code");
            for (int i = 1; i <= 5; i++)
                dt.Rows.Add(i, "A" + i);
            // The toolbar button is added before binding, each time the page binds.
            Ext.Grids["dgData"].AddToToolBar(BtnView, SuperGrid.GridProps.ControlPosition.Left);
            Ext.Grids["dgData"].BindGrid(dt);
        }

        protected override void OnLoadComplete(EventArgs e)
        {
            // where a page's postback event handlers run
            Handler(this);
            base.OnLoadComplete(e);
        }
    }

    [Fact]
    public void GridExtender_RendersGridSettings()
    {
        string html = Get(new GridPage());

        // The extender renders its script as an HTML-encoded Code attribute on its input, which
        // the page later evaluates.
        string tag = Regex.Match(html, "<input[^>]*name=\"GridExtender1\"[^>]*>").Value;
        string code = HttpUtility.HtmlDecode(Regex.Match(tag, "Code=\"([^\"]*)\"").Groups[1].Value);
        // The title "Assets" appears near the end of the constructor call.
        Assert.StartsWith(" new SuperGrid('GridExtender1','dgData','dgData',false,true,true,true,'','',0,0,true,0,2,0,3,false,'No records found',", code);
        Assert.EndsWith(",true,'Assets','','');", code);
        Assert.Contains("eval(document.getElementById('GridExtender1').getAttribute('Code'))", html);
        // btnView, added on the left, is listed between commas.
        Assert.Contains("ToolBarLeft=\",btnView,\"", html);
        Assert.Contains("sortexpr=\"code\"", html);
        Assert.Contains("datakey=\"1\"", html);
        Assert.Contains("datakey=\"2\"", html);
        // Only the first page's keys render, so key 3 is missing.
        Assert.DoesNotContain("datakey=\"3\"", html);
        string js = IncludedScript(html);
        Assert.Contains("function SuperGrid(", js);
        Assert.Contains("function SG_Submit(", js);
        Assert.Contains("function SG_SaveData(", js);
    }

    [Fact]
    public void GridExtender_TitleWithAnApostropheStaysOneScriptString()
    {
        GridPage page = new GridPage();
        // The title is changed in OnLoadComplete, after binding and before rendering.
        page.Handler = delegate (GridPage p) { p.Ext.Grids["dgData"].Title = "Owner's assets"; };
        string tag = Regex.Match(Get(page), "<input[^>]*name=\"GridExtender1\"[^>]*>").Value;
        string code = HttpUtility.HtmlDecode(Regex.Match(tag, "Code=\"([^\"]*)\"").Groups[1].Value);
        // The pattern captures the last single-quoted string allowing backslash escapes, and
        // Regex.Unescape turns "Owner\'s assets" back into "Owner's assets".
        Assert.Equal("Owner's assets", Regex.Unescape(Regex.Match(code, ",true,'((?:[^'\\\\]|\\\\.)*)','',''\\);$").Groups[1].Value));
    }

    [Fact]
    public void GridExtender_RaisesEventsFromPostedValues()
    {
        string html = Get(new GridPage());
        // Posted state for dgData shared by the three postbacks below.
        string state = "|PostData|dgData{2##code ASC##,1,2,}";

        GridPage sort = new GridPage();
        Post(sort, html, new Dictionary<string, string> {
            { "__EVENTTARGET", "SG_SortLink" }, { "__EVENTARGUMENT", "SGSort$dgData$code DESC" }, { "GridExtender1", state } });
        Assert.Equal(new[] { "sort dgData code DESC" }, sort.Log);

        GridPage paging = new GridPage();
        Post(paging, html, new Dictionary<string, string> {
            { "__EVENTTARGET", "SG_Pager" }, { "__EVENTARGUMENT", "SGPaging$Last$dgData" }, { "GridExtender1", state } });
        // Last moves to the final page, index 2 of the pages 0 to 2.
        Assert.Equal(new[] { "page dgData 2" }, paging.Log);

        GridPage save = new GridPage();
        Post(save, html, new Dictionary<string, string> {
            { "__EVENTTARGET", "SG_Save" }, { "__EVENTARGUMENT", "SGSave$dgData" },
            { "GridExtender1", "dgData||E%%A1x%%datakey:1%%true||D%%A2%%datakey:2%%false||N%%A3%%datakey:3%%false" + state } });
        Assert.Equal(new[] { "save dgData all 3 edited A1x deleted A2" }, save.Log);
    }

    [Theory]
    [InlineData(",1,3,", "1;3")]
    [InlineData(",", "")]
    public void GridExtender_PostedCheckedRowsAreTheSelectedKeys(string keys, string expected)
    {
        // delete_Tables deletes one table per selected key, so no checked row must mean no key
        string html = Get(new GridPage());
        GridPage page = new GridPage();
        // Per the asserts below, "3" becomes the active key, "code ASC" the sort and the comma
        // list the selected keys.
        Post(page, html, new Dictionary<string, string> { { "GridExtender1", "|PostData|dgData{3##code ASC##" + keys + "}" } });

        // "".Split(';') would give one empty string, so the empty case is compared with an empty
        // array instead.
        Assert.Equal(expected == "" ? new string[0] : expected.Split(';'), page.Ext.Grids["dgData"].SelectedKeys);
        Assert.Equal("3", page.Ext.Grids["dgData"].ActiveDataKey);
        Assert.Equal("code ASC", page.Ext.Grids["dgData"].SortedCols);
    }

    [Fact]
    public void GridExtender_ActiveRowAndRecordsOnPostbackWithoutRebinding()
    {
        // AssetRelocation deletes the active row, reading its cells; AssignRights reads every row
        // with its key and check state
        string html = Get(new GridPage());
        GridPage page = new GridPage();
        // No rebinding: the active row and the records come only from the posted value.
        page.Bind = false;
        string activeCode = null;
        string[,] recs = null;
        page.Handler = delegate (GridPage p)
        {
            SuperGrid.GridProps gp = p.Ext.Grids["dgData"];
            // The active key is "2", and cell 1 of that row holds "A2".
            activeCode = gp.GetActiveRow(gp.ActiveDataKey).Cells[1].Text;
            // A key with no posted row gives null.
            Assert.Null(gp.GetActiveRow("9"));
            recs = gp.GetRecords(SuperGrid.GridProps.RecordTypes.Checked);
        };
        Post(page, html, new Dictionary<string, string> {
            { "GridExtender1", "dgData||N%%A1%%datakey:1%%true||N%%A2%%datakey:2%%false|PostData|dgData{2####,1,}" } });

        Assert.Equal("A2", activeCode);
        // Both posted records are returned; the second has key "datakey:2" and check state
        // "false".
        Assert.Equal(2, recs.GetLength(0));
        Assert.Equal("datakey:2", recs[1, 1]);
        Assert.Equal("false", recs[1, 2]);
    }

    [Fact]
    public void GridExtender_RecordsOfAGridWhoseIdEndsAnotherAreItsOwn()
    {
        // dgData's rows are saved; the page's other grid "Data" has none posted
        string html = Get(new GridPage());
        GridPage page = new GridPage();
        string[,] recs = null;
        page.Handler = delegate (GridPage p)
        {
            // "Data" is the end of "dgData", and the posted records belong only to dgData, so none
            // must be returned.
            SuperGrid.GridProps other = new SuperGrid.GridProps();
            other.GridId = "Data";
            p.Ext.Grids.Add(other);
            recs = other.GetRecords(SuperGrid.GridProps.RecordTypes.Checked);
        };
        Post(page, html, new Dictionary<string, string> { { "GridExtender1", "dgData||N%%A1%%datakey:1%%true|PostData|dgData{####,}" } });

        Assert.Equal(0, recs.GetLength(0));
    }

    // ---------- 005 chkform ----------

    static readonly object displayLock = new object();
    /// <summary>
    /// Kept for the life of the test process, which holds the write end of the shell's standard
    /// input.
    /// </summary>
    static Process xvfb;

    /// <summary>WinForms under Mono needs an X display: uses DISPLAY, else starts a private Xvfb</summary>
    static void EnsureDisplay()
    {
        lock (displayLock)
        {
            // An existing display is used as it is.
            if (!string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DISPLAY")))
                return;
            // Display numbers start between 50 and 449 from the process ID, e.g. ID 1234 gives 84,
            // then step past any number with an X lock file.
            int n = 50 + Process.GetCurrentProcess().Id % 400;
            while (File.Exists("/tmp/.X" + n + "-lock"))
                n++;
            // the shell stops Xvfb when this process ends and closes its end of the pipe
            ProcessStartInfo psi = new ProcessStartInfo("sh", "-c \"Xvfb :" + n + " -nolisten tcp & read x; kill $!\"");
            psi.UseShellExecute = false;
            // Redirecting standard input gives the shell a pipe for its read, which ends when this
            // process closes it.
            psi.RedirectStandardInput = true;
            xvfb = Process.Start(psi);
            // Waits at most 100 tries of 100 ms, about ten seconds, for the display socket;
            // DISPLAY is set either way.
            for (int i = 0; i < 100 && !File.Exists("/tmp/.X11-unix/X" + n); i++)
                System.Threading.Thread.Sleep(100);
            Environment.SetEnvironmentVariable("DISPLAY", ":" + n);
        }
    }

    [Fact]
    public void FormCheck_RejectsEmptyRequiredFieldAndAcceptsGoodOne()
    {
        EnsureDisplay();
        using (WinForms.Form form = new WinForms.Form())
        {
            WinForms.TextBox txtName = new WinForms.TextBox();
            txtName.Name = "txtName";
            txtName.Tag = "Name";
            form.Controls.Add(txtName);
            chkform.FormCheck check = new chkform.FormCheck(new Container());
            check.SetValidation(txtName, chkform.FormCheck.Properties.Validator.String);
            check.ShowErrorProvider = true;
            // With animation off, the background colour can be compared right after Validate.
            check.AnimateBackground = false;

            // Empty text fails the String rule; the message uses the Tag "Name", and the box takes
            // ErrorBgColor.
            Assert.False(check.Validate());
            Assert.Equal("Please fill Name", check.errProvider.GetError(txtName));
            Assert.Equal(check.ErrorBgColor, txtName.BackColor);

            // Valid text passes and clears the error text.
            txtName.Text = "Pump house";
            Assert.True(check.Validate());
            Assert.Equal("", check.errProvider.GetError(txtName));
        }
    }

    /// <summary>
    /// Value sets each rule: with 3, "ab" fails and "abc" passes; with 10, "9.5" and "x" fail while
    /// "10" and empty text pass; with "120,1", 0 fails and 120 passes.
    /// </summary>
    [Theory]
    [InlineData("String", "3", "ab", false)]
    [InlineData("String", "3", "abc", true)]
    [InlineData("Number", "10", "9.5", false)]
    [InlineData("Number", "10", "x", false)]
    [InlineData("Number", "10", "10", true)]
    [InlineData("Number", "10", "", true)]
    [InlineData("Range", "120,1", "0", false)]
    [InlineData("Range", "120,1", "120", true)]
    [InlineData("Alphanumeric", "", "a b", false)]
    [InlineData("Alphanumeric", "", "ab1", true)]
    [InlineData("RegularExpression", "^[0-9]+$", "12a", false)]
    [InlineData("RegularExpression", "^[0-9]+$", "123", true)]
    [InlineData("Date", "dmy", "31/12/99", true)]
    [InlineData("Date", "dmy", "31/13/99", false)]
    [InlineData("Date", "dmy", "12/05", false)]
    [InlineData("Compare", "", "secret", true)]
    [InlineData("Compare", "", "Secret", false)]
    [InlineData("Index", "1", "0", false)]
    [InlineData("Index", "1", "1", true)]
    public void FormCheck_Rules(string validator, string value, string text, bool valid)
    {
        EnsureDisplay();
        // The invariant culture keeps number and date checks from varying with the machine's
        // culture.
        System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
        using (WinForms.Form form = new WinForms.Form())
        {
            chkform.FormCheck check = new chkform.FormCheck(new Container());
            check.AnimateBackground = false;
            WinForms.Control ctl;
            // Index checks a combo box: "0" selects the placeholder item and fails, "1" selects a
            // real item and passes.
            if (validator == "Index")
            {
                WinForms.ComboBox cbo = new WinForms.ComboBox();
                cbo.Items.AddRange(new object[] { "<-- Please Select -->", "MySql" });
                form.Controls.Add(cbo);
                // The test text is used as the index to select.
                cbo.SelectedIndex = int.Parse(text);
                ctl = cbo;
            }
            else
            {
                ctl = new WinForms.TextBox();
                ctl.Text = text;
                form.Controls.Add(ctl);
            }
            // Compare matches against a box holding "secret", case by case: "Secret" fails.
            if (validator == "Compare")
            {
                WinForms.TextBox pwd = new WinForms.TextBox();
                pwd.Text = "secret";
                form.Controls.Add(pwd);
                check.SetCompareControl(ctl, pwd);
            }
            // The rule is parsed by the name given in the data.
            check.SetValidation(ctl, (chkform.FormCheck.Properties.Validator)Enum.Parse(typeof(chkform.FormCheck.Properties.Validator), validator));
            check.SetValue(ctl, value);

            Assert.Equal(valid, check.Validate());
        }
    }
}
