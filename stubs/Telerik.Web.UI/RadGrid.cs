// Working replacement for Telerik.Web.UI (an outside UI library that is not served), built on
// System.Web.UI.WebControls: RadGrid renders its bound rows as an HTML table, keeps them in
// ViewState across postbacks, pages them, reports the checked rows as SelectedItems and exports
// its rows to Excel.
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public enum GridCommandItemDisplay { None, Top, Bottom }
    public enum GridExcelExportFormat { Html, ExcelML }

    public class GridExcelSettings
    {
        public GridExcelSettings() { FileExtension = ""; }
        public GridExcelExportFormat Format { get; set; }
        public string FileExtension { get; set; }
    }

    public class GridExportSettings
    {
        private readonly GridExcelSettings excel = new GridExcelSettings();
        public GridExportSettings() { FileName = "export"; }
        public string FileName { get; set; }
        public bool OpenInNewWindow { get; set; }
        public bool IgnorePaging { get; set; }
        /// <summary>
        /// Read nowhere in this stub, nor is ExportOnlyData. The export always holds plain cell
        /// text without the structure cells, which Telerik does only when these two are set.
        /// </summary>
        public bool HideStructureColumns { get; set; }
        public bool ExportOnlyData { get; set; }
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridExcelSettings Excel { get { return excel; } }
    }

    /// <summary>The grid's table: its columns, keys, items and command item template.</summary>
    [ParseChildren(true), PersistChildren(false)]
    public class GridTableView
    {
        private readonly RadGrid owner;
        private readonly GridColumnCollection columns = new GridColumnCollection();
        internal GridTableView(RadGrid owner) { this.owner = owner; }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridColumnCollection Columns { get { return columns; } }
        [TypeConverter(typeof(StringArrayConverter))]
        public string[] ClientDataKeyNames
        {
            get { return (string[])owner.State["ClientDataKeyNames"] ?? new string[0]; }
            set { owner.State["ClientDataKeyNames"] = value; }
        }
        [TypeConverter(typeof(StringArrayConverter))]
        public string[] DataKeyNames
        {
            get { return (string[])owner.State["DataKeyNames"] ?? new string[0]; }
            set { owner.State["DataKeyNames"] = value; }
        }
        public string Caption { get { return (string)owner.State["Caption"] ?? ""; } set { owner.State["Caption"] = value; } }
        /// <summary>A DataView RowFilter applied to the bound table.</summary>
        public string FilterExpression { get { return (string)owner.State["Filter"] ?? ""; } set { owner.State["Filter"] = value; } }
        public GridCommandItemDisplay CommandItemDisplay { get; set; }
        [PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(GridCommandItem))]
        public ITemplate CommandItemTemplate { get; set; }

        public GridDataItemCollection Items { get { return owner.Items; } }
        public GridDataKeyArray DataKeyValues { get { owner.Ensure(); return new GridDataKeyArray(owner.DataKeys); } }
        public GridColumn GetColumn(string uniqueName) { return columns.FindByUniqueName(uniqueName); }
        public GridItem[] GetItems(params GridItemType[] itemTypes)
        {
            owner.Ensure();
            ArrayList found = new ArrayList();
            foreach (Control c in owner.Controls)
                if (c is GridItem && Array.IndexOf(itemTypes, ((GridItem)c).ItemType) >= 0) found.Add(c);
            return (GridItem[])found.ToArray(typeof(GridItem));
        }
        public void ExportToExcel() { owner.ExportToExcel(); }
    }

    [ParseChildren(true), PersistChildren(false)]
    public class RadGrid : WebControl, INamingContainer, IPostBackEventHandler
    {
        private GridTableView master;
        private readonly GridExportSettings exportSettings = new GridExportSettings();
        private readonly GridDataItemCollection items = new GridDataItemCollection();
        private int pageStart;
        private GridColumnCollection shown = new GridColumnCollection();
        private ArrayList markupColumns;
        private ArrayList autoFields = new ArrayList();
        internal ArrayList DataKeys = new ArrayList();
        private int? itemCount;
        private int pageCount = 1;
        private bool boundThisRequest, ignorePaging;

        public RadGrid() : base(HtmlTextWriterTag.Div) { }

        internal StateBag State { get { return ViewState; } }
        internal void Ensure() { EnsureChildControls(); }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridTableView MasterTableView { get { return master ?? (master = new GridTableView(this)); } }
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridExportSettings ExportSettings { get { return exportSettings; } }
        [Browsable(false)]
        public GridColumnCollection Columns { get { return MasterTableView.Columns; } }
        [Browsable(false)]
        public object DataSource { get; set; }

        public bool AutoGenerateColumns { get { return (bool?)ViewState["AutoGen"] ?? true; } set { ViewState["AutoGen"] = value; } }
        public bool AllowPaging { get { return (bool?)ViewState["AllowPaging"] ?? false; } set { ViewState["AllowPaging"] = value; } }
        /// <summary>With custom paging the data source holds only the shown page; VirtualItemCount is the total.</summary>
        public bool AllowCustomPaging { get { return (bool?)ViewState["Custom"] ?? false; } set { ViewState["Custom"] = value; } }
        public int VirtualItemCount { get { return (int?)ViewState["Virtual"] ?? 0; } set { ViewState["Virtual"] = value; } }
        public int PageSize { get { return (int?)ViewState["PageSize"] ?? 10; } set { ViewState["PageSize"] = value; } }
        public int CurrentPageIndex { get { return (int?)ViewState["Page"] ?? 0; } set { ViewState["Page"] = value; } }
        public bool ShowHeader { get { return (bool?)ViewState["ShowHeader"] ?? true; } set { ViewState["ShowHeader"] = value; } }
        public bool ShowFooter { get { return (bool?)ViewState["ShowFooter"] ?? false; } set { ViewState["ShowFooter"] = value; } }

        public GridDataItemCollection Items { get { EnsureChildControls(); return items; } }
        public GridItemCollection SelectedItems
        {
            get
            {
                ArrayList sel = new ArrayList();
                foreach (GridDataItem item in Items) if (item.Selected) sel.Add(item);
                return new GridItemCollection(sel);
            }
        }

        public event GridNeedDataSourceEventHandler NeedDataSource;
        public event GridItemEventHandler ItemDataBound;
        public event GridPageChangedEventHandler PageIndexChanged;
        public event GridCommandEventHandler ItemCommand;

        /// <summary>Asks the page for data (NeedDataSource) and binds it; a Rebind from within NeedDataSource only binds.</summary>
        public void Rebind()
        {
            if (NeedDataSource != null && !needingData)
            {
                needingData = true;
                try { NeedDataSource(this, new GridNeedDataSourceEventArgs()); }
                finally { needingData = false; }
            }
            Bind();
        }
        private bool needingData;

        public override void DataBind()
        {
            if (DataSource == null && NeedDataSource != null) NeedDataSource(this, new GridNeedDataSourceEventArgs());
            Bind();
        }

        private void Bind()
        {
            OnDataBinding(EventArgs.Empty);
            EnsureChildControls();
            ArrayList rows = new ArrayList();
            IEnumerable data = DataSource as IEnumerable;
            if (DataSource is DataTable) data = ((DataTable)DataSource).DefaultView;
            if (DataSource is DataSet) data = ((DataSet)DataSource).Tables.Count > 0 ? ((DataSet)DataSource).Tables[0].DefaultView : null;
            if (data is DataView && MasterTableView.FilterExpression.Length > 0)
            {
                DataView view = new DataView(((DataView)data).Table);
                view.RowFilter = MasterTableView.FilterExpression;
                data = view;
            }
            if (data != null) foreach (object row in data) rows.Add(row);

            autoFields = new ArrayList();
            if (AutoGenerateColumns)
            {
                if (data is DataView) foreach (DataColumn dc in ((DataView)data).Table.Columns) autoFields.Add(dc.ColumnName);
                else if (rows.Count > 0) foreach (PropertyDescriptor pd in TypeDescriptor.GetProperties(rows[0])) autoFields.Add(pd.Name);
            }

            bool paged = AllowPaging && !ignorePaging;
            int total = paged && AllowCustomPaging ? VirtualItemCount : rows.Count;
            pageCount = paged ? Math.Max(1, (total + PageSize - 1) / PageSize) : 1;
            if (CurrentPageIndex >= pageCount) CurrentPageIndex = pageCount - 1;
            if (CurrentPageIndex < 0) CurrentPageIndex = 0;
            ArrayList pageRows = rows;
            pageStart = 0;
            if (paged && !AllowCustomPaging)
            {
                int start = pageStart = CurrentPageIndex * PageSize;
                pageRows = rows.GetRange(Math.Min(start, rows.Count), Math.Max(0, Math.Min(PageSize, rows.Count - start)));
            }
            BuildItems(pageRows, pageRows.Count);
            boundThisRequest = true;
        }

        protected override void CreateChildControls()
        {
            Controls.Clear();
            items.Clear();
            ITemplate template = MasterTableView.CommandItemTemplate;
            if (template != null && MasterTableView.CommandItemDisplay != GridCommandItemDisplay.None)
            {
                GridCommandItem cmd = new GridCommandItem { ID = "ctl00" };
                Controls.Add(cmd);
                TableCell cell = new TableCell();
                cmd.Cells.Add(cell);
                template.InstantiateIn(cell);
            }
            if (itemCount.HasValue) BuildItems(null, itemCount.Value);
        }

        /// <summary>
        /// Builds header, data and footer items. With rows the items are bound and the page's
        /// ItemDataBound runs; without, the same items are rebuilt for their ViewState to reload.
        /// </summary>
        private void BuildItems(IList rows, int count)
        {
            int keep = Controls.Count > 0 && Controls[0] is GridCommandItem ? 1 : 0;
            while (Controls.Count > keep) Controls.RemoveAt(Controls.Count - 1);
            items.Clear();
            shown = new GridColumnCollection();
            foreach (GridColumn c in Columns) shown.Add(c);
            foreach (string f in autoFields) shown.Add(new GridBoundColumn { DataField = f, HeaderText = f });
            bool binding = rows != null;
            if (binding) DataKeys = new ArrayList();
            if (ShowHeader) AddItem(new GridHeaderItem(), null, binding);
            string[] keys = KeyNames();
            for (int i = 0; i < count; i++)
            {
                GridDataItem item = new GridDataItem(i % 2 == 0 ? GridItemType.Item : GridItemType.AlternatingItem, i);
                item.DataSetIndex = pageStart + i;
                items.Add(item);
                if (binding)
                {
                    Hashtable key = new Hashtable();
                    foreach (string k in keys) key[k] = KeyValue(DataBinder.GetPropertyValue(rows[i], k));
                    DataKeys.Add(key);
                }
                AddItem(item, binding ? rows[i] : null, binding);
            }
            if (ShowFooter) AddItem(new GridFooterItem(), null, binding);
            itemCount = count;
        }

        private void AddItem(GridItem item, object dataItem, bool binding)
        {
            item.OwnerColumns = shown;
            // Fixed ids by position, so a rebound item posts under the name it is rebuilt with.
            item.ID = "ctl" + Controls.Count.ToString("00", CultureInfo.InvariantCulture);
            Controls.Add(item);
            for (int s = 0; s < GridItem.StructureCells; s++)
            {
                TableCell hidden = new TableCell();
                hidden.Style["display"] = "none";
                item.Cells.Add(hidden);
            }
            foreach (GridColumn c in shown)
            {
                TableCell cell = new TableCell();
                item.Cells.Add(cell);
                c.InitializeCell(cell, item);
            }
            if (!binding) return;
            item.DataItem = dataItem;
            item.DataBind();
            if (dataItem != null)
                for (int i = 0; i < shown.Count; i++) shown[i].FillCell(item.Cells[i + GridItem.StructureCells], dataItem);
            if (ItemDataBound != null) ItemDataBound(this, new GridItemEventArgs(item));
        }

        private string[] KeyNames()
        {
            ArrayList names = new ArrayList(MasterTableView.DataKeyNames);
            foreach (string n in MasterTableView.ClientDataKeyNames) if (!names.Contains(n)) names.Add(n);
            return (string[])names.ToArray(typeof(string));
        }

        private static object KeyValue(object v)
        {
            if (v == null || v == DBNull.Value) return null;
            return v is string || v.GetType().IsPrimitive || v is decimal || v is DateTime ? v : v.ToString();
        }

        protected override bool OnBubbleEvent(object source, EventArgs args)
        {
            GridCommandEventArgs ce = args as GridCommandEventArgs;
            if (ce == null) return false;
            // Only ItemCommand is raised. Built-in command names such as Page, Sort or RebindGrid,
            // which Telerik acts on itself after ItemCommand, do nothing here.
            if (ItemCommand != null) ItemCommand(this, ce);
            return true;
        }

        /// <summary>The pager's links post "Page$n".</summary>
        public void RaisePostBackEvent(string eventArgument)
        {
            if (eventArgument == null || !eventArgument.StartsWith("Page$")) return;
            int page = int.Parse(eventArgument.Substring(5), CultureInfo.InvariantCulture);
            EnsureChildControls();
            CurrentPageIndex = page;
            if (PageIndexChanged != null) PageIndexChanged(this, new GridPageChangedEventArgs(page));
            Rebind();
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (!boundThisRequest && !itemCount.HasValue) Rebind();
            if (Page != null) Page.ClientScript.GetPostBackEventReference(this, "");
            foreach (Control c in Controls)
            {
                GridItem item = c as GridItem;
                if (item == null || item is GridCommandItem) continue;
                // A column with Visible false still renders its cells here, only hidden as Display
                // false hides them. Telerik leaves such a column out of the HTML entirely.
                for (int i = 0; i < shown.Count && i + GridItem.StructureCells < item.Cells.Count; i++)
                    item.Cells[i + GridItem.StructureCells].Style["display"] = shown[i].Visible && shown[i].Display ? null : "none";
            }
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            int span = shown.Count + GridItem.StructureCells;
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "rgMasterTable");
            writer.RenderBeginTag(HtmlTextWriterTag.Table);
            if (MasterTableView.Caption.Length > 0) writer.Write("<caption>" + MasterTableView.Caption + "</caption>");
            GridCommandItem cmd = null;
            foreach (Control c in Controls)
            {
                if (c is GridCommandItem) { cmd = (GridCommandItem)c; cmd.Cells[0].ColumnSpan = span; }
                if (c is GridCommandItem && MasterTableView.CommandItemDisplay == GridCommandItemDisplay.Bottom) continue;
                c.RenderControl(writer);
            }
            if (cmd != null && MasterTableView.CommandItemDisplay == GridCommandItemDisplay.Bottom) cmd.RenderControl(writer);
            if (AllowPaging && pageCount > 1 && Page != null)
            {
                writer.Write("<tr class=\"rgPager\"><td colspan=\"" + span + "\">");
                for (int p = 0; p < pageCount; p++)
                {
                    if (p == CurrentPageIndex) writer.Write("<span>" + (p + 1) + "</span> ");
                    else writer.Write("<a href=\"" + HttpUtility.HtmlAttributeEncode(Page.ClientScript.GetPostBackClientHyperlink(this, "Page$" + p)) + "\">" + (p + 1) + "</a> ");
                }
                writer.Write("</td></tr>");
            }
            if (items.Count == 0) writer.Write("<tr class=\"rgNoRecords\"><td colspan=\"" + span + "\">No records to display.</td></tr>");
            writer.RenderEndTag();
        }

        protected override void TrackViewState()
        {
            markupColumns = new ArrayList();
            foreach (GridColumn c in Columns) markupColumns.Add(c);
            base.TrackViewState();
        }

        protected override object SaveViewState()
        {
            ArrayList cols = new ArrayList();
            foreach (GridColumn c in Columns)
            {
                GridBoundColumn b = c as GridBoundColumn;
                int origin = markupColumns == null ? -1 : markupColumns.IndexOf(c);
                if (origin < 0 && b == null) continue;
                cols.Add(new object[] { origin, c.HeaderText, c.Visible, c.Display, b == null ? null : b.DataField,
                    b == null ? null : b.DataFormatString, b == null ? null : b.RawUniqueName,
                    c.HeaderStyle.Width.ToString(CultureInfo.InvariantCulture) });
            }
            return new object[] { base.SaveViewState(), itemCount, pageCount, DataKeys, cols, autoFields };
        }

        protected override void LoadViewState(object savedState)
        {
            object[] s = (object[])savedState;
            base.LoadViewState(s[0]);
            itemCount = (int?)s[1];
            pageCount = (int)s[2];
            DataKeys = (ArrayList)s[3];
            autoFields = (ArrayList)s[5];
            Columns.Clear();
            foreach (object[] d in (ArrayList)s[4])
            {
                int origin = (int)d[0];
                GridColumn c = origin >= 0 && markupColumns != null && origin < markupColumns.Count
                    ? (GridColumn)markupColumns[origin] : new GridBoundColumn();
                c.HeaderText = (string)d[1];
                c.Visible = (bool)d[2];
                c.Display = (bool)d[3];
                GridBoundColumn b = c as GridBoundColumn;
                if (b != null) { b.DataField = (string)d[4]; b.DataFormatString = (string)d[5]; b.UniqueName = (string)d[6]; }
                c.HeaderStyle.Width = Unit.Parse((string)d[7], CultureInfo.InvariantCulture);
                Columns.Add(c);
            }
            if (ChildControlsCreated) { Controls.Clear(); ChildControlsCreated = false; }
        }

        /// <summary>
        /// Writes the grid's rows to the response as a spreadsheet file the way ExportSettings asks.
        /// </summary>
        internal void ExportToExcel()
        {
            GridExportSettings s = ExportSettings;
            if (s.IgnorePaging && AllowPaging) { ignorePaging = true; Rebind(); ignorePaging = false; }
            else EnsureChildControls();

            ArrayList cols = new ArrayList();
            for (int i = 0; i < shown.Count; i++)
                if (shown[i].Visible && shown[i].Display && !(shown[i] is GridClientSelectColumn)) cols.Add(i);
            ArrayList table = new ArrayList();
            string[] header = new string[cols.Count];
            for (int j = 0; j < cols.Count; j++) header[j] = shown[(int)cols[j]].HeaderText;
            table.Add(header);
            foreach (GridDataItem item in items)
            {
                string[] row = new string[cols.Count];
                for (int j = 0; j < cols.Count; j++) row[j] = CellText(item.Cells[(int)cols[j] + GridItem.StructureCells]);
                table.Add(row);
            }

            bool xml = s.Excel.Format == GridExcelExportFormat.ExcelML;
            string caption = MasterTableView.Caption.Replace("<br>", " ");
            StringBuilder sb = new StringBuilder();
            if (xml)
            {
                sb.Append("<?xml version=\"1.0\"?>\n<?mso-application progid=\"Excel.Sheet\"?>\n");
                sb.Append("<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\">\n");
                sb.Append("<Worksheet ss:Name=\"Sheet1\"><Table>\n");
                if (caption.Length > 0) sb.Append("<Row><Cell><Data ss:Type=\"String\">" + SecurityElementEscape(HttpUtility.HtmlDecode(caption)) + "</Data></Cell></Row>\n");
                for (int r = 0; r < table.Count; r++)
                {
                    sb.Append("<Row>");
                    foreach (string v in (string[])table[r])
                    {
                        double d;
                        bool number = r > 0 && double.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out d);
                        sb.Append("<Cell><Data ss:Type=\"" + (number ? "Number" : "String") + "\">" + SecurityElementEscape(v) + "</Data></Cell>");
                    }
                    sb.Append("</Row>\n");
                }
                sb.Append("</Table></Worksheet></Workbook>\n");
            }
            else
            {
                sb.Append("<html><body><table border=\"1\">");
                if (caption.Length > 0) sb.Append("<caption>" + MasterTableView.Caption + "</caption>");
                foreach (string[] row in table)
                {
                    sb.Append("<tr>");
                    foreach (string v in row) sb.Append("<td>" + HttpUtility.HtmlEncode(v) + "</td>");
                    sb.Append("</tr>");
                }
                sb.Append("</table></body></html>");
            }

            string ext = s.Excel.FileExtension.Length > 0 ? s.Excel.FileExtension : "xls";
            HttpResponse response = Context.Response;
            response.Clear();
            response.ContentType = "application/vnd.ms-excel";
            response.AddHeader("Content-Disposition", (s.OpenInNewWindow ? "attachment" : "inline") + "; filename=" + s.FileName + "." + ext);
            response.Write(sb.ToString());
            response.End();
        }

        private static string SecurityElementEscape(string v) { return System.Security.SecurityElement.Escape(v); }

        /// <summary>A cell's text for export: its own text, or the text of the controls in it.</summary>
        private static string CellText(TableCell cell)
        {
            string text = cell.Text;
            if (text.Length == 0)
            {
                StringBuilder sb = new StringBuilder();
                foreach (Control c in cell.Controls)
                {
                    if (c is ITextControl) sb.Append(((ITextControl)c).Text);
                    else if (c is DataBoundLiteralControl) sb.Append(((DataBoundLiteralControl)c).Text);
                }
                text = sb.ToString();
            }
            text = HttpUtility.HtmlDecode(text).Trim();
            return text == "\u00a0" ? "" : text;
        }
    }
}
